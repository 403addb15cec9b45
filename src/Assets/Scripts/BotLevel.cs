/// <summary>
/// Four bot levels, Low through Ultimate, valued 0 to 3 in order.
/// </summary>
public enum BotLevel
{
    Low,
    Mid,
    Pro,
    Ultimate
}
