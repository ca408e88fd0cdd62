/// <summary>
/// GlobalVar.NowMode values named in the upgrade panels; PvP is the two-player match (-1),
/// where the battle cuts the towers' attack.
/// </summary>
public enum GameMode
{
    PvP = -1
}
