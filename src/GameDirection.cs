/// <summary>
/// Six directions, clockwise from Top.
/// </summary>
public enum GameDirection
{
    Top,
    TopRight,
    BottomRight,
    Bottom,
    BottomLeft,
    TopLeft
}
