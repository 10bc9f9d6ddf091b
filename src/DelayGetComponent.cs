/*
 * Looks up a component on first use and keeps it. Later calls return the cached component whatever
 * GameObject they pass, and the cache is not serialized.
 */
using System;
using UnityEngine;

[Serializable]
public class DelayGetComponent<T> where T : Component
{
    [NonSerialized]
    private T _component;

    public T Get(GameObject gameObject)
    {
        if (_component == null)
        {
            _component = gameObject.GetComponent<T>();
        }
        return _component;
    }
}
