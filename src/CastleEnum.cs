/// <summary>
/// The castle parts; the gate goes by CastleGate and Gate.
/// </summary>
public enum CastleEnum
{
    CastleGate,
    Gate = CastleGate,
    RenKou,
    ArcherTower,
    WitchTower,
    Prolificacy
}
