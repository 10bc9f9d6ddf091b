/*
 * Serializable config for one powerup kind; its ID is the PowerupType value.
 */
using UnityEngine;

[System.Serializable]
public class PowerupData : IConfig
{
    public PowerupType Type;
    public string Description;
    public Sprite Icon;
    public int Price;

    public int ID { get => (int)Type; }
}
