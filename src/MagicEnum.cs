/// <summary>
/// The hero's skills; WildAttack comes first.
/// </summary>
public enum MagicEnum
{
    WildAttack,
    MagicArrow,
    FierySouls,
    Protection
}
