/*
 * Caches one WaitForSeconds per duration so repeated waits reuse it; only exactly equal float
 * durations share an entry.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Yielders
{
    private static readonly Dictionary<float, WaitForSeconds> _waits = new Dictionary<float, WaitForSeconds>();

    public static readonly WaitForEndOfFrame EndOfFrame = new WaitForEndOfFrame();

    public static WaitForSeconds Get(float seconds)
    {
        if (!_waits.TryGetValue(seconds, out WaitForSeconds wait))
        {
            wait = new WaitForSeconds(seconds);
            _waits.Add(seconds, wait);
        }
        return wait;
    }
}
