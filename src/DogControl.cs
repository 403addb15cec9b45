/// <summary>
/// Lists seven dog control states, Wait through Dead, whose default values are 0 to 6.
/// </summary>
public enum DogControl
{
    Wait,
    Follow,
    Wander,
    Sleep,
    Dance,
    EnterCar,
    Dead
}
