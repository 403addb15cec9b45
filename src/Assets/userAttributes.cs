/// <summary>
/// An empty struct with no fields or members.
/// </summary>
public struct userAttributes
{
}
