// Stand-in for the Unity engine's Resources (host-registered assets, or JSON files read as JsonUtility does) and PlayerPrefs (in memory).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> Cache = new Dictionary<string, Object>();
        internal static readonly Dictionary<(Type, string), Object> Placeholders = new Dictionary<(Type, string), Object>();

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
            if (EngineHost.Assets.TryGetValue(path, out var asset) && asset != null)
                return type.IsInstanceOfType(asset) ? asset : null;
            if (Cache.TryGetValue(path, out var cached) && cached != null) return type.IsInstanceOfType(cached) ? cached : null;
            // Only concrete ScriptableObject types come from JSON files under Resources. Other
            // types not registered with EngineHost give null, whereas Unity also loads prefabs,
            // textures and other assets.
            if (!typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract) return null;
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file)) return null;
            var so = ScriptableObject.Make(type);
            so.name = Path.GetFileName(path);
            using (var doc = JsonDocument.Parse(File.ReadAllText(file))) Fill(so, doc.RootElement);
            Cache[path] = so;
            EngineHost.Send(so, "OnEnable");
            return so;
        }

        static void Fill(object target, JsonElement json)
        {
            if (json.ValueKind != JsonValueKind.Object) return;
            foreach (var f in Object.SerializedFields(target.GetType()))
                if (json.TryGetProperty(f.Name, out var value))
                    f.SetValue(target, Read(value, f.FieldType));
        }

        static object Read(JsonElement v, Type type)
        {
            var str = v.ValueKind == JsonValueKind.String ? v.GetString() : null;
            if (type == typeof(string)) return str;
            if (type == typeof(char)) return (str + "\0")[0];
            if (type.IsEnum) return Enum.ToObject(type, v.GetInt64());
            if (type == typeof(bool)) return v.GetBoolean();
            if (type.IsPrimitive) return Convert.ChangeType(v.GetDouble(), type);
            if (typeof(Object).IsAssignableFrom(type))
            {
                var n = str;
                if (string.IsNullOrEmpty(n)) return null;
                // An object reference is read as a name and resolved to one shared empty
                // placeholder per type and name, not to the asset Unity would load.
                if (!Placeholders.TryGetValue((type, n), out var p) || p == null)
                    Placeholders[(type, n)] = p = (Object)Activator.CreateInstance(type, true);
                p.name = n;
                return p;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = type.GetGenericArguments()[0];
                var items = v.ValueKind == JsonValueKind.Array ? v.EnumerateArray().Select(e => Read(e, et)).ToList() : new List<object>();
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in items) list.Add(item);
                return list;
            }
            var obj = Activator.CreateInstance(type, true);
            Fill(obj, v);
            return obj;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }
}
