/*
 * Singleton asset holding a list of configs looked up by ID with a linear scan, where the first
 * entry with a matching ID wins. GetConfigByID returns default, which is null for reference types,
 * when no entry matches.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class ScriptableConfigGroup<TConfig, TGroup> : ScriptableSingleton<TGroup>
    where TConfig : IConfig
    where TGroup : ScriptableConfigGroup<TConfig, TGroup>
{
    public List<TConfig> All = new List<TConfig>();

    public TConfig GetConfigByID(int id)
    {
        TryGetConfigByID(id, out TConfig config);
        return config;
    }

    public bool TryGetConfigByID(int id, out TConfig config)
    {
        foreach (TConfig item in All)
        {
            if (item.ID == id)
            {
                config = item;
                return true;
            }
        }
        config = default;
        return false;
    }
}
