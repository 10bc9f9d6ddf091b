/*
 * Maps each powerup type to a delegate whose UsePowerup reports the use to TianTiManager with the
 * current level ID and then switches the game state. Apple maps to the Biscuit delegate and state,
 * Leaf to Candy, and IceCream to IceCream. Any other type gets a delegate that only logs a warning
 * and leaves the state as it is.
 */
using UnityEngine;

public class PowerupNullable : PowerupDelegate
{
    
    public void UsePowerup(InGame context)
    {
        Debug.LogWarning("Usepowerup nullable");
    }
}

public class PowerupBiscuit : PowerupDelegate
{
    public void UsePowerup(InGame context)
    {
        MonoSingleton<TianTiManager>.Instance.OnUse("Apple", 1, context.Model.CurrentLevelData.ID.ToString());
        context.StateModel.CurrentState = InGameState.Biscuit;
    }
}

public class PowerupCandy : PowerupDelegate
{
    public void UsePowerup(InGame context)
    {
        MonoSingleton<TianTiManager>.Instance.OnUse("Leaf", 1, context.Model.CurrentLevelData.ID.ToString());
        context.StateModel.CurrentState = InGameState.Candy;
    }
}

public class PowerupIceCream : PowerupDelegate
{
    public void UsePowerup(InGame context)
    {
        MonoSingleton<TianTiManager>.Instance.OnUse("IceCream", 1, context.Model.CurrentLevelData.ID.ToString());
        context.StateModel.CurrentState = InGameState.IceCream;
    }
}

public static class PowerupDelegateFactory
{
    /// <summary>
    /// A new delegate is built on each call; an unlisted type falls to PowerupNullable, so using it
    /// changes no game state.
    /// </summary>
    public static PowerupDelegate Create(PowerupType type)
    {
        switch (type)
        {
            case PowerupType.Apple:
                return new PowerupBiscuit();
            case PowerupType.Leaf:
                return new PowerupCandy();
            case PowerupType.IceCream:
                return new PowerupIceCream();
            default:
                return new PowerupNullable();
        }
    }
}
