/// <summary>
/// GlobalVar.NowMode values named in the upgrade panels; MainRegion is the two-player match (-1),
/// where the battle cuts the towers' attack.
/// </summary>
public enum GameMode
{
    MainRegion = -1
}
