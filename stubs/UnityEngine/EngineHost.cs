// Stand-in for the host side of the Unity engine (the player loop the game never calls directly):
// the scene registry, the lifecycle messages found by reflection, one frame of Start/Update/LateUpdate,
// coroutines and the deferred Destroy calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class EngineHost
{
    internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    private static readonly List<GameObject> _objects = new();
    internal static readonly List<Coroutine> coroutines = new();
    private static readonly List<GameObject> _pendingDestroys = new();
    private static readonly Dictionary<(Type, string), MethodInfo> _messages = new();

    // "Root/Child/Leaf".
    public static string PathOf(Transform t) => t.parentT == null ? t.name : PathOf(t.parentT) + "/" + t.name;

    // Runs one frame: Start what is new, Update, LateUpdate, coroutines, then the frame's Destroy calls.
    public static void RunFrame(float deltaTime)
    {
        Time.frameCount++;
        Time.timeD += Time.deltaTime = deltaTime;
        // Start, including components that other Starts create.
        for (bool any = true; any;)
        {
            any = false;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && Runnable(behaviour))
                {
                    behaviour.started = any = true;
                    Send(behaviour, "Start");
                }
            }
        }
        List<MonoBehaviour> snapshot = Behaviours();
        foreach (string message in new[] { "Update", "LateUpdate" })
        {
            foreach (MonoBehaviour behaviour in snapshot)
            {
                if (behaviour.started && Runnable(behaviour))
                {
                    Send(behaviour, message);
                }
            }
        }
        foreach (Coroutine coroutine in coroutines.ToArray())
        {
            coroutine.done |= !Object.IsAlive(coroutine.owner); // a destroyed owner ends its coroutines
            coroutine.Step();
        }
        coroutines.RemoveAll(c => c.done);
        while (_pendingDestroys.Count > 0)
        {
            GameObject go = _pendingDestroys[0];
            _pendingDestroys.RemoveAt(0);
            DestroyNow(go, true);
        }
        _objects.RemoveAll(g => g.destroyed);
        Input.up.Clear();
        Input.up.UnionWith(Input.down);
        Input.down.Clear();
    }

    // These keys are down during the next frame.
    public static void SetKeysDown(params KeyCode[] keys) => Input.down.UnionWith(keys);

    // Destroys every scene object at once (OnDestroy only) and resets time, coroutines, pending destroys and keys.
    public static void ClearScene()
    {
        while (SceneObjects().Find(g => g.transform.parentT == null) is GameObject root)
        {
            DestroyNow(root, false);
        }
        _pendingDestroys.Clear();
        coroutines.Clear();
        _objects.RemoveAll(g => g.destroyed);
        Input.down.Clear();
        Input.up.Clear();
        Time.timeD = Time.deltaTime = Time.frameCount = 0;
    }

    internal static void Register(GameObject go) => _objects.Add(go);
    // A snapshot of the live scene objects in creation order.
    internal static List<GameObject> SceneObjects() => _objects.FindAll(g => g.InScene);
    internal static IEnumerable<T> FindInScene<T>() => SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToArray()).OfType<T>();
    private static List<MonoBehaviour> Behaviours() => SceneObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
    private static bool Runnable(MonoBehaviour b) => !b.destroyed && b.awoken && b.enabledFlag && b.go.Live;

    // Calls a message (Awake, Start, Update...) declared on the behaviour's class or a base class.
    internal static void Send(MonoBehaviour behaviour, string message)
    {
        Type type = behaviour.GetType();
        if (!_messages.TryGetValue((type, message), out MethodInfo method))
        {
            for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                method = t.GetMethod(message, Flags, Type.EmptyTypes);
            }
            _messages[(type, message)] = method;
        }
        try
        {
            method?.Invoke(behaviour, null);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogError(e.InnerException);
        }
    }

    // Awake (once) then OnEnable, for a behaviour whose object is active in the scene.
    internal static void Activate(MonoBehaviour behaviour)
    {
        if (!behaviour.destroyed && !behaviour.awoken)
        {
            behaviour.awoken = true;
            Send(behaviour, "Awake");
        }
        if (behaviour.enabledFlag && !behaviour.destroyed && behaviour.go.activeInHierarchy)
        {
            Send(behaviour, "OnEnable");
        }
    }

    // The object just became active in the scene: wake and enable its behaviours and its active children's.
    internal static void ActivateTree(GameObject go)
    {
        if (go.Live)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (go.activeInHierarchy)
                {
                    Activate(behaviour);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                ActivateTree(child.gameObject);
            }
        }
    }

    // The object is about to stop being active: OnDisable and stop coroutines, down its active subtree.
    internal static void DeactivateTree(GameObject go)
    {
        foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
        {
            behaviour.StopAllCoroutines();
            if (behaviour.awoken && behaviour.enabledFlag)
            {
                Send(behaviour, "OnDisable");
            }
        }
        foreach (Transform child in go.transform.children.ToArray())
        {
            if (child.gameObject.activeFlag)
            {
                DeactivateTree(child.gameObject);
            }
        }
    }

    internal static void ScheduleDestroy(GameObject go)
    {
        if (Object.IsAlive(go) && !_pendingDestroys.Contains(go))
        {
            _pendingDestroys.Add(go);
        }
    }

    internal static void DestroyNow(GameObject go, bool callOnDisable)
    {
        if (Object.IsAlive(go))
        {
            DestroyTree(go, callOnDisable);
            go.transform.parentT?.children.Remove(go.transform);
        }
    }

    private static void DestroyTree(GameObject go, bool callOnDisable)
    {
        bool active = go.Live;
        foreach (Component component in go.components.ToArray())
        {
            if (component is Transform || component.destroyed)
            {
                continue;
            }
            if (component is MonoBehaviour behaviour)
            {
                behaviour.StopAllCoroutines();
                if (behaviour.awoken && callOnDisable && active && behaviour.enabledFlag)
                {
                    Send(behaviour, "OnDisable");
                }
                if (behaviour.awoken)
                {
                    Send(behaviour, "OnDestroy");
                }
            }
            component.destroyed = true;
            go.components.Remove(component);
        }
        foreach (Transform child in go.transform.children.ToArray())
        {
            if (!child.gameObject.destroyed)
            {
                DestroyTree(child.gameObject, callOnDisable);
            }
        }
        go.transform.destroyed = go.destroyed = true;
    }
}
