/// <summary>
/// The five battle items.
/// </summary>
public enum ItemEnum
{
    iMysteryWater,
    iFlurry,
    iSpartanSouls,
    iStandby,
    iBoulder
}
