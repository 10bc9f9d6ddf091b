// Stand-in for the Unity engine's Object: identity, destroyed-as-null, Instantiate (clone with remapped references), Destroy, Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name;

        public string name
        {
            get => this is Component c && !(c.gameObject is null) ? c.gameObject._name : _name;
            set
            {
                if (this is Component c && !(c.gameObject is null)) c.gameObject._name = value;
                else _name = value;
            }
        }

        public Object() => EngineHost.AllObjects.Add(this);

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other) || (other == null && destroyed);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Transform t) Destroy(t.gameObject);
            else if (obj is Component c) c.DestroyComponent();
            else
            {
                if (obj is ScriptableObject) EngineHost.Send(obj, "OnDestroy");
                obj.destroyed = true;
                EngineHost.AllObjects.Remove(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null || go.isAsset) return;
            go = go.transform.root.gameObject;
            go.sceneData = SceneManagement.SceneManager.DontDestroyScene;
        }

        public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var go in EngineHost.GameObjects.ToArray())
            {
                if (go.destroyed || go.isAsset || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (var c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, true);

        static Object Clone(Object original, Transform parent, bool keepLocal)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            if (original is GameObject || original is Component)
            {
                var srcGo = original as GameObject ?? ((Component)original).gameObject;
                EngineHost.deferDepth++;
                try
                {
                    var copy = CloneTree(srcGo, map);
                    foreach (var pair in map)
                        if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map, pair.Key.GetType());
                    copy.name = srcGo.name + "(Clone)";
                    var st = srcGo.transform;
                    if (!keepLocal) copy.transform.SetLocal(st.position, st.localScale);
                    copy.transform.SetParent(parent, !keepLocal);
                }
                finally { EngineHost.Release(); }
                return map[original];
            }
            var clone = original is ScriptableObject ? ScriptableObject.Make(original.GetType()) : (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, clone, map, original.GetType());
            clone.name = original.name + "(Clone)";
            if (clone is ScriptableObject) EngineHost.Send(clone, "OnEnable");
            return clone;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name);
            go.layer = src.layer;
            go.activeSelf = src.activeSelf;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.CopyFrom(src.transform);
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var nc = go.AddComponent(c.GetType());
                if (c is Behaviour b) ((Behaviour)nc).enabledField = b.enabledField;
                map[c] = nc;
            }
            for (int i = 0; i < src.transform.childCount; i++)
                CloneTree(src.transform.GetChild(i).gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> serializedFields = new Dictionary<Type, FieldInfo[]>();

        internal static FieldInfo[] SerializedFields(Type type)
        {
            if (serializedFields.TryGetValue(type, out var fields)) return fields;
            var list = new List<FieldInfo>();
            for (var t = type; t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType))
                        list.Add(f);
            return serializedFields[type] = list.ToArray();
        }

        internal static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.IsValueType) return t.Namespace == "UnityEngine" || t.IsDefined(typeof(SerializableAttribute), false);
            return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, Type type)
        {
            foreach (var f in SerializedFields(type)) f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map));
        }

        static object CopyValue(object v, Type type, Dictionary<Object, Object> map)
        {
            if (v == null || type.IsPrimitive || type.IsEnum || v is string) return v;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (v is IList list)
            {
                var nl = (IList)Activator.CreateInstance(type);
                var et = type.GetGenericArguments()[0];
                foreach (var e in list) nl.Add(CopyValue(e, et, map));
                return nl;
            }
            if (type.IsValueType && type.Namespace == "UnityEngine") return v;
            var copy = Activator.CreateInstance(v.GetType(), true);
            CopyFields(v, copy, map, v.GetType());
            return copy;
        }
    }
}
