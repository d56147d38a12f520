// Stand-in for Unity's Resources and Instantiate: prefabs are JSON files under EngineHost.ResourcesPath
// (format in DESIGN.md "Prefab files"), loaded once as templates that are not in the scene;
// Instantiate deep-copies a hierarchy into the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> _cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path)
        {
            if (!File.Exists(FilePath(path, ".json")) && File.Exists(FilePath(path, ".txt")))
            {
                return Load(path, typeof(TextAsset));
            }
            return Load(path, typeof(GameObject));
        }

        public static Object Load(string path, Type type)
        {
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                return LoadPrefab(path);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                return LoadPrefab(path).GetComponent(type);
            }
            string key = type.FullName + "|" + path;
            if (_cache.TryGetValue(key, out Object cached) && cached)
            {
                return cached;
            }
            Object asset;
            if (type == typeof(TextAsset))
            {
                string file = FilePath(path, ".txt");
                if (!File.Exists(file))
                {
                    return null;
                }
                asset = new TextAsset(File.ReadAllText(file));
                asset.name = LastPart(path);
            }
            else
            {
                // Art, sound and other assets are blank placeholders named after the path.
                asset = (Object)Activator.CreateInstance(type, true);
                asset.name = path;
            }
            _cache[key] = asset;
            return asset;
        }

        internal static void ClearCache() => _cache.Clear();

        private static string FilePath(string path, string extension) => Path.Combine(EngineHost.ResourcesPath, path + extension);

        private static string LastPart(string path) => path.Substring(path.LastIndexOf('/') + 1);

        /// <summary>The template of a prefab: read from path.json, or a blank object when there is no file (missing art).</summary>
        internal static GameObject LoadPrefab(string path)
        {
            string key = "GameObject|" + path;
            if (_cache.TryGetValue(key, out Object cached) && cached)
            {
                return (GameObject)cached;
            }
            string file = FilePath(path, ".json");
            GameObject root;
            if (!File.Exists(file))
            {
                root = new GameObject(LastPart(path), false);
                _cache[key] = root;
                return root;
            }
            JObject json;
            try
            {
                json = JObject.Parse(File.ReadAllText(file));
            }
            catch (JsonException e)
            {
                Debug.LogError("Prefab " + path + ": " + e.Message);
                root = new GameObject(LastPart(path), false);
                _cache[key] = root;
                return root;
            }
            List<PendingFields> pending = new List<PendingFields>();
            root = Build(json, (string)json["name"] ?? LastPart(path), null, pending, path);
            _cache[key] = root;
            foreach (PendingFields p in pending)
            {
                ApplyFields(p);
            }
            return root;
        }

        private sealed class PendingFields
        {
            public Component Component;
            public JObject Fields;
            public GameObject Owner;
            public string Prefab;
        }

        private static GameObject Build(JObject json, string name, Transform parent, List<PendingFields> pending, string prefab)
        {
            GameObject go = new GameObject(name, false);
            if (parent != null)
            {
                go.transform.AttachRaw(parent);
            }
            go.activeFlag = json["active"]?.Value<bool>() ?? true;
            go.layer = json["layer"]?.Value<int>() ?? 0;
            go.tag = (string)json["tag"] ?? "Untagged";
            if (json["position"] is JArray position)
            {
                go.transform.localPosition = ReadVector3(position);
            }
            if (json["rotation"] is JArray rotation)
            {
                go.transform.localRotation = Quaternion.Euler(ReadVector3(rotation));
            }
            if (json["scale"] is JArray scale)
            {
                go.transform.localScale = ReadVector3(scale);
            }
            if (json["components"] is JArray components)
            {
                foreach (JObject entry in components)
                {
                    string typeName = (string)entry["type"];
                    Type type = FindType(typeName);
                    if (type == null || !typeof(Component).IsAssignableFrom(type))
                    {
                        Debug.LogError("Prefab " + prefab + ": unknown component type " + typeName);
                        continue;
                    }
                    Component component = type == typeof(Transform) ? go.transform : Component.Create(type);
                    if (component != go.transform)
                    {
                        go.Attach(component);
                    }
                    if (entry["fields"] is JObject fields)
                    {
                        pending.Add(new PendingFields { Component = component, Fields = fields, Owner = go, Prefab = prefab });
                    }
                }
            }
            if (json["children"] is JObject children)
            {
                foreach (JProperty child in children.Properties())
                {
                    Build((JObject)child.Value, child.Name, go.transform, pending, prefab);
                }
            }
            return go;
        }

        internal static Type FindType(string fullName)
        {
            for (int attempt = 0; attempt < 2; attempt++)
            {
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type type = assembly.GetType(fullName, false);
                    if (type != null)
                    {
                        return type;
                    }
                }
                // The game's assembly may be referenced but not loaded yet.
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
                    {
                        try
                        {
                            Assembly.Load(reference);
                        }
                        catch (Exception)
                        {
                            // Not available: ignore.
                        }
                    }
                }
            }
            return null;
        }

        private static void ApplyFields(PendingFields p)
        {
            foreach (JProperty field in p.Fields.Properties())
            {
                if (!FindMember(p.Component.GetType(), field.Name, out FieldInfo fieldInfo, out PropertyInfo propertyInfo))
                {
                    Debug.LogWarning("Prefab " + p.Prefab + ": no field " + field.Name + " on " + p.Component.GetType().FullName);
                    continue;
                }
                Type memberType = fieldInfo != null ? fieldInfo.FieldType : propertyInfo.PropertyType;
                object value;
                try
                {
                    value = Convert(field.Value, memberType, p.Owner);
                }
                catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is JsonException)
                {
                    Debug.LogError("Prefab " + p.Prefab + ": bad value for " + field.Name + ": " + e.Message);
                    continue;
                }
                if (fieldInfo != null)
                {
                    fieldInfo.SetValue(p.Component, value);
                }
                else
                {
                    propertyInfo.SetValue(p.Component, value);
                }
            }
        }

        private static bool FindMember(Type type, string name, out FieldInfo field, out PropertyInfo property)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                field = t.GetField(name, flags);
                property = null;
                if (field != null)
                {
                    return true;
                }
                property = t.GetProperty(name, flags);
                if (property != null && property.SetMethod != null)
                {
                    return true;
                }
                field = t.GetField("<" + name + ">k__BackingField", flags);
                property = null;
                if (field != null)
                {
                    return true;
                }
            }
            field = null;
            property = null;
            return false;
        }

        private static Vector3 ReadVector3(JToken token)
        {
            JArray a = (JArray)token;
            return new Vector3((float)a[0], (float)a[1], a.Count > 2 ? (float)a[2] : 0f);
        }

        private static object Convert(JToken token, Type type, GameObject owner)
        {
            if (token.Type == JTokenType.Null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type == typeof(string))
            {
                return token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None);
            }
            if (type.IsEnum)
            {
                return token.Type == JTokenType.String
                    ? Enum.Parse(type, (string)token, true)
                    : Enum.ToObject(type, token.Value<long>());
            }
            if (type == typeof(Vector3))
            {
                return ReadVector3(token);
            }
            if (type == typeof(Vector2))
            {
                return new Vector2((float)token[0], (float)token[1]);
            }
            if (type == typeof(Quaternion))
            {
                JArray q = (JArray)token;
                return q.Count == 4 ? new Quaternion((float)q[0], (float)q[1], (float)q[2], (float)q[3]) : Quaternion.Euler(ReadVector3(q));
            }
            if (type == typeof(Color))
            {
                JArray c = (JArray)token;
                return new Color((float)c[0], (float)c[1], (float)c[2], c.Count > 3 ? (float)c[3] : 1f);
            }
            if (typeof(Object).IsAssignableFrom(type) || (type.IsInterface && token.Type == JTokenType.String))
            {
                return ResolveObject((string)token, type, owner);
            }
            if (type.IsArray && token is JArray items)
            {
                Type elementType = type.GetElementType();
                Array array = Array.CreateInstance(elementType, items.Count);
                for (int i = 0; i < items.Count; i++)
                {
                    array.SetValue(Convert(items[i], elementType, owner), i);
                }
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && token is JArray listItems)
            {
                IList list = (IList)Activator.CreateInstance(type);
                Type elementType = type.GetGenericArguments()[0];
                foreach (JToken item in listItems)
                {
                    list.Add(Convert(item, elementType, owner));
                }
                return list;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>) && token is JObject entries)
            {
                IDictionary dictionary = (IDictionary)Activator.CreateInstance(type);
                Type[] args = type.GetGenericArguments();
                foreach (JProperty entry in entries.Properties())
                {
                    dictionary[Convert(new JValue(entry.Name), args[0], owner)] = Convert(entry.Value, args[1], owner);
                }
                return dictionary;
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                return System.Convert.ChangeType(((JValue)token).Value, type, CultureInfo.InvariantCulture);
            }
            return token.ToObject(type);
        }

        /// <summary>"." or "A/B" (a child of the owner) or "@Prefabs/Other" (another prefab); a Component type takes that object's component.</summary>
        private static object ResolveObject(string value, Type type, GameObject owner)
        {
            bool objectRef = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type.IsInterface;
            GameObject target;
            if (!objectRef)
            {
                // An asset such as an AudioClip or a Texture2D: a resource path, with or without '@'.
                return Load(value.TrimStart('@'), type);
            }
            if (value.StartsWith("@", StringComparison.Ordinal))
            {
                target = LoadPrefab(value.Substring(1));
            }
            else
            {
                target = owner.transform.Find(value)?.gameObject;
            }
            if (target == null)
            {
                Debug.LogWarning("Prefab: no object at " + value + " under " + EngineHost.PathOf(owner.transform));
                return null;
            }
            if (type == typeof(Object) || type == typeof(GameObject))
            {
                return target;
            }
            Component component = target.GetComponent(type);
            if (component == null)
            {
                Debug.LogWarning("Prefab: no " + type.Name + " on " + EngineHost.PathOf(target.transform));
            }
            return component;
        }
    }

    /// <summary>Deep copies of object hierarchies for Instantiate.</summary>
    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (!Object.IsAlive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object asset = original.CloneAsset();
                asset.name = original.name + "(Clone)";
                return asset;
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CopyTree(source, map, pairs);
            root.name = source.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            Transform t = root.transform;
            if (parent != null)
            {
                t.AttachRaw(parent);
                if (worldSpace)
                {
                    t.position = source.transform.position;
                    t.rotation = source.transform.rotation;
                }
            }
            else
            {
                root.sceneRoot = true;
                t.localPosition = source.transform.position;
                t.localRotation = source.transform.rotation;
                t.localScale = source.transform.lossyScale;
            }
            if (position.HasValue)
            {
                t.position = position.Value;
                t.rotation = rotation ?? Quaternion.identity;
            }
            if (root.InScene && root.activeInHierarchy)
            {
                EngineHost.ActivateTree(root);
            }
            return original is Component ? (Object)map[original] : root;
        }

        private static GameObject CopyTree(GameObject source, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.activeFlag = source.activeFlag;
            copy.layer = source.layer;
            copy.tag = source.tag;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components)
            {
                if (component is Transform || component.destroyed)
                {
                    continue;
                }
                Component newComponent = Component.Create(component.GetType());
                copy.Attach(newComponent);
                map[component] = newComponent;
                pairs.Add(new KeyValuePair<Component, Component>(component, newComponent));
            }
            foreach (Transform child in source.transform.children)
            {
                if (!child.gameObject.destroyed)
                {
                    CopyTree(child.gameObject, map, pairs).transform.AttachRaw(copy.transform);
                }
            }
            return copy;
        }

        /// <summary>Copies every field declared below the engine's base classes (delegates excepted), remapping references into the copy.</summary>
        private static void CopyFields(Component source, Component copy, Dictionary<object, object> map)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(flags))
                {
                    if (!typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        field.SetValue(copy, Remap(field.GetValue(source), map));
                    }
                }
            }
            if (source is Behaviour behaviour)
            {
                ((Behaviour)copy).enabledFlag = behaviour.enabledFlag;
            }
        }

        private static object Remap(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object obj:
                    return map.TryGetValue(obj, out object mapped) ? mapped : obj;
                case Array array when array.Rank == 1:
                    Array newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        newArray.SetValue(Remap(array.GetValue(i), map), i);
                    }
                    return newArray;
                case IList list when IsGeneric(value, typeof(List<>)):
                    IList newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list)
                    {
                        newList.Add(Remap(item, map));
                    }
                    return newList;
                case IDictionary dictionary when IsGeneric(value, typeof(Dictionary<,>)):
                    IDictionary newDictionary = (IDictionary)Activator.CreateInstance(value.GetType());
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        newDictionary[Remap(entry.Key, map)] = Remap(entry.Value, map);
                    }
                    return newDictionary;
                default:
                    return value;
            }
        }

        private static bool IsGeneric(object value, Type definition)
        {
            Type type = value.GetType();
            return type.IsGenericType && type.GetGenericTypeDefinition() == definition;
        }
    }
}
