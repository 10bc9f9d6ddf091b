/*
 * Lazy singleton for plain classes: Instance creates T through its constructor on first use, and a
 * non-public constructor is allowed. DestroyInstance calls OnDispose and clears the instance, so
 * the next access builds a fresh one.
 */
using System;

namespace Garlalor.Utils
{
    public abstract class Singleton<T> where T : Singleton<T>
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = (T)Activator.CreateInstance(typeof(T), true);
                }
                return _instance;
            }
        }

        public static void DestroyInstance()
        {
            if (_instance != null)
            {
                _instance.OnDispose();
                _instance = null;
            }
        }

        protected virtual void OnDispose()
        {
        }
    }
}
