/// <summary>
/// Identifies the kinds of powerup.
/// </summary>
public enum PowerupType
{
    Apple,
    Leaf,
    IceCream
}
