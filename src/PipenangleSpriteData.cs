/*
 * Serializable sprite config whose ID is its sprite type's enum value.
 */
using UnityEngine;

[System.Serializable]
public class PipenangleSpriteData : IConfig
{
    public Sprite Sprite;
    public FirePlaneSpriteType Type;

    public int ID { get => (int)Type; }
}
