// Stand-in for Unity's Resources and Instantiate: prefabs are JSON files in the Resources folder next to the
// program (format in the README), loaded once as templates that are not in the scene;
// Instantiate deep-copies a hierarchy into the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine;

/// <summary>
/// Loads prefabs, text and placeholder assets from files beside the program and deep-copies object
/// hierarchies. Load builds each prefab once into a cached template and sets component fields only
/// after the whole tree exists, so paths to children resolve. Cloner copies a tree in two passes:
/// first objects and components, each entered in a reference map, then fields remapped through that
/// map so that references inside the copy point into the copy. Unlike Unity, a path with no
/// resource still gives a blank prefab or placeholder asset rather than null; only a text asset is
/// null when its file is missing.
/// </summary>
public static class Resources
{
    private static readonly string _folder = Path.Combine(AppContext.BaseDirectory, "Resources");
    private static readonly Dictionary<(Type, string), Object> _cache = new();

    public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

    // A prefab template from path.json (blank when there is no file: missing art), a text asset from
    // path.txt (null when missing), or a blank placeholder named after the path for art and sound.
    private static Object Load(string path, Type type)
    {
        if (_cache.TryGetValue((type, path), out Object cached))
        {
            return cached;
        }
        string name = path.Substring(path.LastIndexOf('/') + 1), file = Path.Combine(_folder, path);
        if (type == typeof(TextAsset))
        {
            return File.Exists(file + ".txt") ? _cache[(type, path)] = new TextAsset { name = name, text = File.ReadAllText(file + ".txt") } : null;
        }
        // Any other asset type becomes a new blank instance named after the path, whether or not a
        // file exists, unlike Unity, which returns null for a missing resource.
        if (type != typeof(GameObject))
        {
            Object asset = (Object)Activator.CreateInstance(type);
            asset.name = path;
            return _cache[(type, path)] = asset;
        }
        GameObject root = new(name, false);
        _cache[(type, path)] = root;
        // With no JSON file the prefab stays an empty object, where Unity would return null.
        if (File.Exists(file + ".json"))
        {
            // Fields are set once the whole hierarchy exists, since they may refer to children.
            List<Action> setFields = new();
            Build(root, JObject.Parse(File.ReadAllText(file + ".json")), setFields);
            setFields.ForEach(set => set());
        }
        return root;
    }

    private static void Build(GameObject go, JObject json, List<Action> setFields)
    {
        go.activeFlag = (bool?)json["active"] ?? true;
        go.layer = (int?)json["layer"] ?? 0;
        if (json["position"] != null)
        {
            go.transform.localPosition = ReadVector3(json["position"]);
        }
        if (json["rotation"] != null)
        {
            go.transform.localRotation = Quaternion.Euler(ReadVector3(json["rotation"]));
        }
        foreach (JToken entry in json["components"] ?? new JArray())
        {
            string typeName = (string)entry["type"];
            Component component = go.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).First(t => t != null));
            foreach (JProperty field in entry["fields"]?.Children<JProperty>() ?? Enumerable.Empty<JProperty>())
            {
                setFields.Add(() => SetField(component, field.Name, field.Value));
            }
        }
        foreach (JProperty child in json["children"]?.Children<JProperty>() ?? Enumerable.Empty<JProperty>())
        {
            GameObject childObject = new(child.Name, false);
            childObject.transform.AttachRaw(go.transform);
            Build(childObject, (JObject)child.Value, setFields);
        }
    }

    // Sets a field, a settable property or a get-only auto-property's backing field, declared on the type or a base class.
    private static void SetField(Component component, string name, JToken value)
    {
        for (Type t = component.GetType(); t != typeof(Object); t = t.BaseType)
        {
            FieldInfo field = t.GetField(name, EngineHost.Flags);
            PropertyInfo property = t.GetProperty(name, EngineHost.Flags);
            if (field == null && property?.SetMethod != null)
            {
                property.SetValue(component, Convert(value, property.PropertyType, component.go));
                return;
            }
            field ??= t.GetField("<" + name + ">k__BackingField", EngineHost.Flags);
            if (field != null)
            {
                field.SetValue(component, Convert(value, field.FieldType, component.go));
                return;
            }
        }
    }

    private static Vector3 ReadVector3(JToken a) => new((float)a[0], (float)a[1], a.Count() > 2 ? (float)a[2] : 0f);

    private static object Convert(JToken token, Type type, GameObject owner)
    {
        Type[] args = type.IsGenericType ? type.GetGenericArguments() : null;
        if (type == typeof(string))
        {
            return (string)token;
        }
        if (type.IsEnum)
        {
            return token.Type == JTokenType.String ? Enum.Parse(type, (string)token, true) : Enum.ToObject(type, (long)token);
        }
        if (type == typeof(Vector3))
        {
            return ReadVector3(token);
        }
        if (typeof(Object).IsAssignableFrom(type) || type.IsInterface && token.Type == JTokenType.String)
        {
            return ResolveObject((string)token, type, owner);
        }
        if (type.IsArray)
        {
            Array array = Array.CreateInstance(type.GetElementType(), token.Count());
            for (int i = 0; i < array.Length; i++)
            {
                array.SetValue(Convert(token[i], type.GetElementType(), owner), i);
            }
            return array;
        }
        if (Cloner.IsGeneric(type, typeof(List<>)))
        {
            IList list = (IList)Activator.CreateInstance(type);
            foreach (JToken item in token)
            {
                list.Add(Convert(item, args[0], owner));
            }
            return list;
        }
        if (Cloner.IsGeneric(type, typeof(Dictionary<,>)))
        {
            IDictionary dictionary = (IDictionary)Activator.CreateInstance(type);
            foreach (JProperty entry in token.Children<JProperty>())
            {
                dictionary[Convert(entry.Name, args[0], owner)] = Convert(entry.Value, args[1], owner);
            }
            return dictionary;
        }
        return token.ToObject(type);
    }

    // "." or "A/B" (a child of the owner) or "@Prefabs/Other" (another prefab); a Component type takes that object's component.
    private static object ResolveObject(string value, Type type, GameObject owner)
    {
        if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type) && !type.IsInterface)
        {
            // An asset such as an AudioClip: a resource path, with or without '@'.
            return Load(value.TrimStart('@'), type);
        }
        GameObject target = value.StartsWith('@') ? (GameObject)Load(value.Substring(1), typeof(GameObject)) : owner.transform.Find(value)?.gameObject;
        return type == typeof(GameObject) ? target : target?.components.Find(type.IsInstanceOfType);
    }
}

// Deep copies of object hierarchies for Instantiate.
internal static class Cloner
{
    internal static bool IsGeneric(Type type, Type definition) => type.IsGenericType && type.GetGenericTypeDefinition() == definition;

    internal static GameObject Instantiate(GameObject source, Transform parent, Vector3? position, Quaternion rotation)
    {
        Dictionary<object, object> map = new(ReferenceEqualityComparer.Instance);
        List<Action> copyFields = new();
        GameObject root = CopyTree(source, map, copyFields);
        root.name = source.name + "(Clone)";
        copyFields.ForEach(copy => copy());
        Transform t = root.transform;
        if (parent != null)
        {
            t.AttachRaw(parent);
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
            t.rotation = rotation;
        }
        EngineHost.ActivateTree(root);
        return root;
    }

    private static GameObject CopyTree(GameObject source, Dictionary<object, object> map, List<Action> copyFields)
    {
        GameObject copy = new(source.name, false) { activeFlag = source.activeFlag, layer = source.layer };
        copy.transform.localPosition = source.transform.localPosition;
        copy.transform.localRotation = source.transform.localRotation;
        copy.transform.localScale = source.transform.localScale;
        map[source] = copy;
        map[source.transform] = copy.transform;
        foreach (Component component in source.components.Where(c => c is not Transform))
        {
            Component newComponent = copy.AddComponent(component.GetType());
            map[component] = newComponent;
            copyFields.Add(() => CopyFields(component, newComponent, map));
        }
        foreach (Transform child in source.transform.children)
        {
            CopyTree(child.gameObject, map, copyFields).transform.AttachRaw(copy.transform);
        }
        return copy;
    }

    // Copies every field declared below the engine's base classes (delegates excepted), remapping references into the copy.
    private static void CopyFields(Component source, Component copy, Dictionary<object, object> map)
    {
        // Private, non-serialized and dictionary fields are copied too, unlike Unity, which copies
        // only serialized fields and leaves the rest as the new instance's constructor sets them.
        for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
        {
            foreach (FieldInfo field in t.GetFields(EngineHost.Flags).Where(f => !typeof(Delegate).IsAssignableFrom(f.FieldType)))
            {
                field.SetValue(copy, Remap(field.GetValue(source), map));
            }
        }
        if (source is MonoBehaviour behaviour)
        {
            ((MonoBehaviour)copy).enabledFlag = behaviour.enabledFlag;
        }
    }

    private static object Remap(object value, Dictionary<object, object> map)
    {
        switch (value)
        {
            case Object obj:
                return map.TryGetValue(obj, out object mapped) ? mapped : obj;
            case Array array:
                Array newArray = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                {
                    newArray.SetValue(Remap(array.GetValue(i), map), i);
                }
                return newArray;
            case IList list when IsGeneric(value.GetType(), typeof(List<>)):
                IList newList = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    newList.Add(Remap(item, map));
                }
                return newList;
            case IDictionary dictionary when IsGeneric(value.GetType(), typeof(Dictionary<,>)):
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
}
