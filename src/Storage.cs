/*
 * Thin PlayerPrefs wrapper. Booleans are stored as ints, 1 for true and 0 for false, and GetBool
 * treats any stored value other than 1 as false.
 */
using Garlalor.Utils;
using UnityEngine;

public class Storage : Singleton<Storage>
{
    private Storage()
    {
    }

    public int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public bool GetBool(string key, bool defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    public void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
