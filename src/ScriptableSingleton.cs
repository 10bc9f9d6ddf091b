/*
 * Singleton ScriptableObject: Instance loads the Resources asset named after the type, or else
 * creates an empty in-memory instance, and caches the result.
 */
using UnityEngine;

public abstract class ScriptableSingleton<T> : ScriptableObject where T : ScriptableSingleton<T>
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = Resources.Load<T>(typeof(T).Name);
            }
            if (_instance == null)
            {
                _instance = CreateInstance<T>();
            }
            return _instance;
        }
    }
}
