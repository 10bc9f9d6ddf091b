/*
 * Linearly maps a value between ranges, clamped to the target: 5 from 0–10 to 0–100 gives 50, and
 * 15 gives 100.
 */
using UnityEngine;

namespace Velletec
{
    public static class MathHelpers
    {
        public static float map(float value, float fromMin, float fromMax, float toMin, float toMax)
        {
            float mapped = toMin + (value - fromMin) * (toMax - toMin) / (fromMax - fromMin);
            return Mathf.Clamp(mapped, Mathf.Min(toMin, toMax), Mathf.Max(toMin, toMax));
        }
    }
}
