/// <summary>
/// Contract for a powerup acting on the InGame context.
/// </summary>
public interface PowerupDelegate
{
    void UsePowerup(InGame context);
}
