using System.Collections.Generic;
using UnityEngine;

public abstract class ScriptableConfigGroup<TConfig, TGroup> : ScriptableObject
    where TConfig : IConfig
    where TGroup : ScriptableConfigGroup<TConfig, TGroup>
{
    private static TGroup _instance;

    public static TGroup Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = Resources.Load<TGroup>(typeof(TGroup).Name);
            }
            if (_instance == null)
            {
                _instance = CreateInstance<TGroup>();
            }
            return _instance;
        }
    }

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
