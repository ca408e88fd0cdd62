/// <summary>
/// A unit's states; each name makes its animation clip name, for example "HEROWalking".
/// </summary>
public enum CharecterStates
{
    Idle,
    Walking,
    Attack,
    Death,
    Victor,
    Behit,
    MAC0,
    MAC
}
