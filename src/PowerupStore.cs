/*
 * Builds one PowerupItem per configured PowerupData when the asset is enabled and indexes the
 * items by type for lookup.
 */
using System.Collections.Generic;
using UnityEngine;

public class PowerupStore : ScriptableConfigGroup<PowerupData, PowerupStore>
{
    private List<PowerupItem> _items;

    private Dictionary<PowerupType, PowerupItem> _typeToItem;

    public PowerupItem GetItemByType(PowerupType type)
    {
        // Returns null for a type that has no configured item.
        if (!_typeToItem.ContainsKey(type))
        {
            return null;
        }

        return _typeToItem[type];
    }

    /// <summary>
    /// Items, and with them their stored counts, are rebuilt each time the asset is enabled.
    /// </summary>
    private void OnEnable()
    {
        InitItem();
    }

    private void InitItem()
    {
        _items = new List<PowerupItem>();
        for (int i = 0; i < All.Count; i++)
        {
            PowerupItem item = PowerupItem.Create(All[i]);
            _items.Add(item);
        }

        _typeToItem = new Dictionary<PowerupType, PowerupItem>();
        for (int i = 0; i < _items.Count; i++)
        {
            // Dictionary.Add throws on a repeated key, so each PowerupType may appear at most once
            // in All.
            _typeToItem.Add(_items[i].Data.Type, _items[i]);
        }
    }
}
