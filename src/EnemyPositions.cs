/// <summary>
/// Two enemy locations: OutsideCastle (0) and InsideCastle (1).
/// </summary>
public enum EnemyPositions
{
    OutsideCastle,
    InsideCastle
}
