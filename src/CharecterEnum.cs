/// <summary>
/// The troop types; None marks an empty troop slot.
/// </summary>
public enum CharecterEnum
{
    None,
    Swordsman,
    Pikeman,
    Archer,
    Armored_Swordsman,
    Warlock,
    Cavalry,
    Royal_Guards,
    Witch,
    Royal_Knight
}
