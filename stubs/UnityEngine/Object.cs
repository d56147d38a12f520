// Stand-in for Unity's Object, Component and MonoBehaviour: Unity's null semantics for destroyed objects,
// Destroy (deferred to the end of the frame), FindObjectOfType, Instantiate and coroutines.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine;

public class Object
{
    // Set once the engine has destroyed the object; it then compares equal to null.
    internal bool destroyed;
    public virtual string name { get; set; }
    internal static bool IsAlive(Object o) => o is { destroyed: false };
    public static implicit operator bool(Object o) => IsAlive(o);
    public static bool operator ==(Object a, Object b) => a is null ? !IsAlive(b) : b is null ? !IsAlive(a) : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object other) => other == null ? !IsAlive(this) : ReferenceEquals(this, other);
    public override int GetHashCode() => base.GetHashCode();
    public override string ToString() => name;
    public static void Destroy(GameObject obj) => EngineHost.ScheduleDestroy(obj);
    // The first object of type T (a class or an interface) on an active scene object.
    public static T FindObjectOfType<T>() => EngineHost.FindInScene<T>().FirstOrDefault();
    public static T[] FindObjectsOfType<T>() => EngineHost.FindInScene<T>().ToArray();
    public static GameObject Instantiate(GameObject original, Transform parent = null) => Cloner.Instantiate(original, parent, null, default);
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Cloner.Instantiate(original, null, position, rotation);
}

public class Component : Object
{
    internal GameObject go;
    public GameObject gameObject => go;
    public Transform transform => go.transform;
    public override string name { get => go.name; set => go.name = value; }
    public T GetComponent<T>() => go.GetComponent<T>();
    public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();

    public T GetComponentInParent<T>()
    {
        for (Transform t = transform; t != null; t = t.parentT)
        {
            if (t.go.activeInHierarchy && t.go.GetComponent<T>() is T found)
            {
                return found;
            }
        }
        return default;
    }
}

public class MonoBehaviour : Component
{
    internal bool awoken, started, enabledFlag = true;

    public bool enabled
    {
        get => enabledFlag;
        set
        {
            if (enabledFlag != value)
            {
                enabledFlag = value;
                if (awoken && go.Live)
                {
                    EngineHost.Send(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    // Starts a coroutine; its first step runs at once, as in Unity.
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        Coroutine coroutine = new(this, routine);
        EngineHost.coroutines.Add(coroutine);
        coroutine.Step();
        return coroutine;
    }

    public void StopCoroutine(Coroutine coroutine) => coroutine.done = true;

    internal void StopAllCoroutines() => EngineHost.coroutines.FindAll(c => c.owner == this).ForEach(c => c.done = true);
}

public sealed class WaitForSeconds(float seconds)
{
    internal readonly float seconds = seconds;
}

// A running coroutine: advanced once per frame after Update until its routine ends.
public sealed class Coroutine(MonoBehaviour owner, IEnumerator routine)
{
    internal readonly MonoBehaviour owner = owner;
    internal bool done;
    private Coroutine _waitingOn;
    private double _resumeTime;
    private int _lastStepFrame = -1;

    // Runs the routine up to its next yield, unless it is still waiting or already ran this frame.
    internal void Step()
    {
        if (done || _lastStepFrame == Time.frameCount || _waitingOn is { done: false } || Time.timeD < _resumeTime)
        {
            return;
        }
        _waitingOn = null;
        _lastStepFrame = Time.frameCount;
        try
        {
            done = !routine.MoveNext();
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            done = true;
        }
        switch (done ? null : routine.Current)
        {
            case WaitForSeconds wait: _resumeTime = Time.timeD + wait.seconds; break;
            case Coroutine other: _waitingOn = other; break;
            case IEnumerator nested: _waitingOn = owner.StartCoroutine(nested); break;
        }
    }
}
