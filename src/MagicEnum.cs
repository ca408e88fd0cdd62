/// <summary>
/// The hero's skills; WildAttack comes first, HEROScript tests (int)mag == 0 for it.
/// </summary>
public enum MagicEnum
{
    WildAttack,
    MagicArrow,
    FierySouls,
    Protection
}
