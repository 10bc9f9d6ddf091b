/*
 * Looks up fire plane assets by color and direction. Both lookups go through GetColor, which
 * returns the first entry of that type or null, so they need a matching color entry to exist.
 * GetData returns null when the color has no plane for the direction.
 */
using System.Collections.Generic;
using UnityEngine;

public class FirePlaneStore : ScriptableSingleton<FirePlaneStore>
{
    public List<FirePlaneColorData> Colors = new List<FirePlaneColorData>();

    public RuntimeAnimatorController GetFireController(FirePlaneSpriteType type)
    {
        return GetColor(type).FireController;
    }

    public FirePlaneData GetData(FirePlaneSpriteType type, GameDirection direction)
    {
        return GetColor(type).Planes.Find(plane => plane.Direction == direction);
    }

    private FirePlaneColorData GetColor(FirePlaneSpriteType type)
    {
        return Colors.Find(color => color.Type == type);
    }
}
