/*
 * Wraps a PowerupData with the player's owned count and a delegate that carries out the use. The
 * count is saved in Storage under a key made from a fixed prefix and the type. Items are built
 * only through Create, which reads the stored count and picks the delegate from the factory.
 */
using System;
using UnityEngine;

public class PowerupItem
{
    private const string PowerupItemCountKey = "PowerupItemCountKey";

    public PowerupData Data { get; set; }
    public int OwnCount { get; private set; }

    private PowerupDelegate _delegate;

    public static PowerupItem Create(PowerupData data)
    {
        return new PowerupItem()
        {
            Data = data,
            OwnCount = ReadCountValue(data.Type),
            _delegate = PowerupDelegateFactory.Create(data.Type)
        };
    }

    /// <summary>
    /// The effect runs first; then the count drops by one, is saved and is announced to listeners.
    /// </summary>
    public void UsePowerup(InGame context)
    {
        _delegate.UsePowerup(context);
        AddOrCutCount(-1);
    }

    public void BuyPowerupOne()
    {
        AddOrCutCount(1);
    }

    private PowerupItem()
    {
        
    }

    private void AddOrCutCount(int value)
    {
        OwnCount += value;
        SetCountValue(Data.Type, OwnCount);
        OnItemCountChange.Invoke(OwnCount);
    }

    /// <summary>
    /// Starts as an empty lambda so Invoke never needs a null check; subscribers receive the new
    /// count.
    /// </summary>
    public Action<int> OnItemCountChange = (a) => { };

    /// <summary>
    /// The key reads like PowerupItemCountKey_Apple. With nothing stored, IceCream starts at 0 and
    /// every other type at 2.
    /// </summary>
    private static int ReadCountValue(PowerupType type)
    {
        return Storage.Instance.GetInt(string.Format("{0}_{1}",PowerupItemCountKey,type),
            type==PowerupType.IceCream ? 0 : 2);
    }

    private static void SetCountValue(PowerupType type, int value)
    {
        Storage.Instance.SetInt(string.Format("{0}_{1}", PowerupItemCountKey, type), value);
    }
}
