// Stand-in for the Unity engine's GameObject, Component, Behaviour, MonoBehaviour and ScriptableObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Scene.Data sceneData;
        internal bool assetSelf;
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            assetSelf = EngineHost.prefabDepth > 0;
            if (!assetSelf) sceneData = EngineHost.TargetScene;
            EngineHost.GameObjects.Add(this);
            transform = new RectTransform();
            Attach(transform);
        }

        internal bool isAsset => transform.root.gameObject.assetSelf;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = type == typeof(Transform) || type == typeof(RectTransform) ? transform
                : (Component)Activator.CreateInstance(type, true);
            if (c == transform) return c;
            Attach(c);
            EngineHost.Refresh(c);
            return c;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value || destroyed) return;
            activeSelf = value;
            EngineHost.Refresh(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponentInChildren<T>(bool includeInactive = false) => Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                foreach (var c in t.gameObject.components) if (c is T r) return r;
            return default;
        }

        IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var child in transform.children.ToArray())
                foreach (var g in child.gameObject.Tree(includeInactive)) yield return g;
        }

        internal void DestroyTree()
        {
            if (activeInHierarchy)
            {
                activeSelf = false;
                EngineHost.Refresh(this);
            }
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyTree();
            foreach (var c in components.ToArray()) if (!(c is Transform)) c.DestroyComponent();
            transform.SetParent(null, false);
            destroyed = transform.destroyed = true;
            EngineHost.GameObjects.Remove(this);
            EngineHost.AllObjects.Remove(this);
            EngineHost.AllObjects.Remove(transform);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        internal void DestroyComponent()
        {
            if (destroyed) return;
            if (this is MonoBehaviour mb)
            {
                if (mb.enabledState)
                {
                    mb.enabledState = false;
                    EngineHost.Send(mb, "OnDisable");
                }
                mb.StopAllCoroutines();
                if (mb.awoken) EngineHost.Send(mb, "OnDestroy");
            }
            destroyed = true;
            gameObject.components.Remove(this);
            EngineHost.AllObjects.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;

        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (!destroyed) EngineHost.Refresh(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enabledState, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            EngineHost.Coroutines.Add(co);
            co.Advance();
            return co;
        }

        public void StopAllCoroutines()
        {
            foreach (var co in coroutines.ToArray()) co.Stop();
        }
    }

    public class ScriptableObject : Object
    {
        internal static ScriptableObject Make(Type type) => (ScriptableObject)Activator.CreateInstance(type, true);

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = Make(type);
            so.name = "";
            EngineHost.Send(so, "OnEnable");
            return so;
        }

        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
    }
}
