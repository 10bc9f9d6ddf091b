/*
 * Reports a 4:3 screen as an iPad, within 0.01 and in either orientation, such as 2048×1536.
 */
using UnityEngine;

public static class ScreenSizeFitter
{
    public static bool IsIPad
    {
        get
        {
            float longSide = Mathf.Max(Screen.width, Screen.height);
            float shortSide = Mathf.Min(Screen.width, Screen.height);
            return Mathf.Abs(longSide / shortSide - 4f / 3f) < 0.01f;
        }
    }
}
