/*
 * Serialized per-side hexagon data: direction, presence and sprite type.
 */
using System;

[Serializable]
public class PipangleData
{
    public GameDirection Direction;
    public bool IsExist;
    public FirePlaneSpriteType SpriteType;
}
