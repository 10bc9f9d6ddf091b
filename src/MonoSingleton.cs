/*
 * Base for component singletons: Instance finds an existing T in the scene, or else creates a
 * GameObject named after T. Awake makes the waking component the instance, then calls HandleAwake
 * for subclass setup.
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T _instance;

    public static bool IsQuiting
    {
        get;
        private set;
    }

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
            }
            if (_instance == null)
            {
                _instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return _instance;
        }
    }

    private void Awake()
    {
        _instance = (T)this;
        HandleAwake();
    }

    protected virtual void HandleAwake()
    {
    }

    private void OnApplicationQuit()
    {
        IsQuiting = true;
    }
}
