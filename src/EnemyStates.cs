/// <summary>
/// Two enemy states: Idle (0) and AttackPlayer (1).
/// </summary>
public enum EnemyStates
{
    Idle,
    AttackPlayer
}
