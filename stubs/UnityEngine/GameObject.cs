// Stand-in for Unity's GameObject and Transform: named objects holding components, in a parent/child
// hierarchy with local and world position, rotation and scale. Non-uniform scale under rotation is
// approximated (lossyScale multiplies the scales down the chain).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public sealed class GameObject : Object
{
    internal readonly List<Component> components = new();
    // sceneRoot, for a root object: whether its hierarchy is in the scene (false for prefab templates).
    internal bool sceneRoot, activeFlag = true;
    public Transform transform { get; }
    public GameObject gameObject => this;
    /// <summary>
    /// Any int is kept here, while Unity accepts only layers 0 to 31.
    /// </summary>
    public int layer { get; set; }
    public bool activeSelf => activeFlag;
    public bool activeInHierarchy => destroyed || activeFlag && (transform.parentT?.gameObject.activeInHierarchy ?? true);
    // Part of the scene: not destroyed and under a scene root.
    internal bool InScene => !destroyed && (transform.parentT?.gameObject.InScene ?? sceneRoot);
    internal bool Live => InScene && activeInHierarchy;

    public GameObject(string name) : this(name, true)
    {
    }

    internal GameObject(string name, bool inScene)
    {
        this.name = name;
        sceneRoot = inScene;
        components.Add(transform = new Transform { go = this });
        EngineHost.Register(this);
    }

    public void SetActive(bool value)
    {
        if (activeFlag != value)
        {
            bool before = Live;
            if (before)
            {
                EngineHost.DeactivateTree(this);
            }
            activeFlag = value;
            if (!before)
            {
                EngineHost.ActivateTree(this);
            }
        }
    }

    // An active scene object by name, or by path "Root/Child/Leaf" from a root.
    public static GameObject Find(string name)
    {
        string[] path = name.TrimStart('/').Split('/', 2);
        foreach (GameObject go in EngineHost.SceneObjects())
        {
            GameObject found = path.Length == 1 ? go : go.transform.parentT == null ? go.transform.Find(path[1])?.gameObject : null;
            if (go.activeInHierarchy && go.name == path[0] && found != null && found.activeInHierarchy)
            {
                return found;
            }
        }
        return null;
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    internal Component AddComponent(Type type)
    {
        Component component = (Component)Activator.CreateInstance(type);
        component.go = this;
        components.Add(component);
        if (Live && component is MonoBehaviour behaviour)
        {
            EngineHost.Activate(behaviour);
        }
        return component;
    }

    public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

    // Depth first, this object's own components first; nothing when inactive.
    public T GetComponentInChildren<T>() => !activeInHierarchy ? default
        : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).Prepend(GetComponent<T>()).FirstOrDefault(c => c != null);
}

/// <summary>
/// Unity's Transform can be walked with foreach to visit its children; this one cannot.
/// </summary>
public class Transform : Component
{
    internal Transform parentT;
    internal readonly List<Transform> children = new();
    public Vector3 localPosition { get; set; }
    public Quaternion localRotation { get; set; } = Quaternion.identity;
    public Vector3 localScale { get; set; } = Vector3.one;
    public Transform parent { get => parentT; set => SetParent(value); }

    public void SetParent(Transform newParent, bool worldPositionStays = true)
    {
        if (ReferenceEquals(newParent, parentT))
        {
            return;
        }
        GameObject owner = gameObject;
        bool wasInScene = owner.InScene, wasActive = owner.Live;
        Vector3 worldPosition = position, worldScale = lossyScale;
        Quaternion worldRotation = rotation;
        parentT?.children.Remove(this);
        parentT = newParent;
        newParent?.children.Add(this);
        if (newParent is null)
        {
            owner.sceneRoot = wasInScene;
        }
        if (worldPositionStays)
        {
            position = worldPosition;
            rotation = worldRotation;
            localScale = Divide(worldScale, newParent?.lossyScale ?? Vector3.one);
        }
        if (wasActive && !owner.Live)
        {
            EngineHost.DeactivateTree(owner);
        }
        else if (!wasActive)
        {
            EngineHost.ActivateTree(owner);
        }
    }

    // Sets the parent without any lifecycle calls (used while building copies and templates).
    internal void AttachRaw(Transform newParent)
    {
        parentT = newParent;
        newParent.children.Add(this);
    }

    private static Vector3 Divide(Vector3 a, Vector3 b) => new(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);

    public Vector3 position
    {
        get => parentT == null ? localPosition : parentT.TransformPoint(localPosition);
        set => localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
    }

    public Quaternion rotation
    {
        get => parentT == null ? localRotation : parentT.rotation * localRotation;
        set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
    }

    public Vector3 eulerAngles => rotation.eulerAngles;
    internal Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 right => rotation * Vector3.right;

    internal Vector3 TransformPoint(Vector3 point)
    {
        Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
        return parentT == null ? inParent : parentT.TransformPoint(inParent);
    }

    internal Vector3 InverseTransformPoint(Vector3 point)
    {
        Vector3 inParent = parentT == null ? point : parentT.InverseTransformPoint(point);
        return Divide(Quaternion.Inverse(localRotation) * (inParent - localPosition), localScale);
    }

    // A direct child by name, or a descendant by path "A/B/C"; inactive ones included.
    public Transform Find(string path)
    {
        Transform current = this;
        foreach (string part in path.Split('/').Where(p => p.Length > 0 && p != "."))
        {
            current = current?.children.Find(c => c.name == part);
        }
        return current;
    }
}
