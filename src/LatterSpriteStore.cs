/*
 * Maps letters to sprites, keyed by each letter's character code.
 */
using UnityEngine;

[System.Serializable]
public class LatterSpriteData : IConfig
{
    public char Latter;
    public Sprite Icon;
    /// <summary>
    /// The char converts implicitly to its numeric code, e.g. 'A' gives 65.
    /// </summary>
    public int ID => Latter;
}

public class LatterSpriteStore : ScriptableConfigGroup<LatterSpriteData, LatterSpriteStore>
{
    /// <summary>
    /// Looks up the upper-cased first character, so "apple" and "Axe" both give the 'A' sprite;
    /// null or empty input uses ID 32.
    /// </summary>
    public Sprite GetSpriteByLatterData(string latter)
    {
        LatterSpriteData data = null;
        if (string.IsNullOrEmpty(latter))
        {
            data = GetConfigByID(32);
        }
        else
        {
            var c = latter.ToUpper()[0];
            data = GetConfigByID(c);
        }
        return data.Icon;
    }
}
