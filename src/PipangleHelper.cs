using UnityEngine;

public static class PipangleHelper
{
    private const int DirectionCount = 6;

    public static GameDirection GetReverse(GameDirection direction)
    {
        return (GameDirection)(((int)direction + DirectionCount / 2) % DirectionCount);
    }

    public static GameDirection GetDirectionByVector(Vector2 unit)
    {
        // Direction i points at (sin 60i, cos 60i), as SexangleHelper.GenerateLocations goes round;
        // the nearest is the one with the largest dot product.
        GameDirection nearest = GameDirection.Top;
        float best = float.MinValue;
        for (int i = 0; i < DirectionCount; i++)
        {
            float angle = 60 * i * Mathf.PI / 180;
            float dot = unit.x * Mathf.Sin(angle) + unit.y * Mathf.Cos(angle);
            if (dot > best)
            {
                best = dot;
                nearest = (GameDirection)i;
            }
        }
        return nearest;
    }
}
