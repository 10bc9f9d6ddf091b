/// <summary>
/// Uses a powerup on the InGame context only during Playing.
/// </summary>
public class InGamePowerupController : ElementBehavior<InGame>
{
	public void UsePowerup(PowerupItem item)
	{
		if (Context.StateModel.CurrentState == InGameState.Playing)
		{
			item.UsePowerup(Context);
		}
	}
}
