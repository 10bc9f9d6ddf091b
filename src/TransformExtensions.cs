/*
 * Resets local position to zero and scale to one, leaving rotation unchanged.
 */
using UnityEngine;

public static class TransformExtensions
{
    public static void ResetLocal(this Transform t)
    {
        t.localPosition = Vector3.zero;
        t.localScale = Vector3.one;
    }
}
