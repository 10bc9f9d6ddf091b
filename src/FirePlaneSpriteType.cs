/// <summary>
/// Plane color kinds; Length, 5, counts the entries before it.
/// </summary>
public enum FirePlaneSpriteType
{
    Empty,
    ColorRed,
    ColorYellow,
    ColorBlue,
    ColorGreen,
    Length
}
