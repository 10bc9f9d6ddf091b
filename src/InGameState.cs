/// <summary>
/// Phases of a level; InGameStateUpdater moves play to Slide or End.
/// </summary>
public enum InGameState
{
    Standby,
    Playing,
    Slide,
    Biscuit,
    Candy,
    IceCream,
    End,
    Quite
}
