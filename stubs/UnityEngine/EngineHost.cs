// Stand-in for the host side of the Unity engine (the player loop the game never calls directly):
// the scene registry, the lifecycle messages found by reflection, one frame of Start/Update/LateUpdate,
// coroutines and the deferred Destroy calls, plus helpers for tests and the example program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class EngineHost
    {
        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static readonly List<Object> _pendingDestroys = new List<Object>();
        private static readonly List<KeyValuePair<Object, double>> _delayedDestroys = new List<KeyValuePair<Object, double>>();
        private static readonly HashSet<Object> _destroying = new HashSet<Object>(ReferenceEqualityComparer.Instance);
        private static readonly Dictionary<string, MethodInfo> _messages = new Dictionary<string, MethodInfo>();

        /// <summary>Folder holding the prefab files (path.json) and text assets (path.txt).</summary>
        public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>When true, an exception thrown by a game message or coroutine propagates; else it is logged, as Unity does.</summary>
        public static bool RethrowExceptions { get; set; }

        /// <summary>The root objects of the scene, in creation order.</summary>
        public static IEnumerable<GameObject> RootObjects
        {
            get
            {
                List<GameObject> roots = new List<GameObject>();
                foreach (GameObject go in SceneObjects())
                {
                    if (go.transform.parentT == null)
                    {
                        roots.Add(go);
                    }
                }
                return roots;
            }
        }

        /// <summary>"Root/Child/Leaf".</summary>
        public static string PathOf(Transform t)
        {
            string path = t.name;
            for (Transform p = t.parentT; p != null; p = p.parentT)
            {
                path = p.name + "/" + path;
            }
            return path;
        }

        /// <summary>Runs one frame: Start what is new, Update, LateUpdate, coroutines, then the frame's Destroy calls.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.timeD += Time.deltaTime;

            // Start, including components that other Starts create.
            for (int pass = 0; pass < 100; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour behaviour in Behaviours())
                {
                    if (!behaviour.started && Runnable(behaviour))
                    {
                        behaviour.started = true;
                        any = true;
                        if (Send(behaviour, "Start") is IEnumerator routine && Runnable(behaviour))
                        {
                            behaviour.StartCoroutine(routine);
                        }
                    }
                }
                if (!any)
                {
                    break;
                }
            }

            List<MonoBehaviour> snapshot = Behaviours();
            foreach (MonoBehaviour behaviour in snapshot)
            {
                if (behaviour.started && Runnable(behaviour))
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (MonoBehaviour behaviour in snapshot)
            {
                if (behaviour.started && Runnable(behaviour))
                {
                    Send(behaviour, "LateUpdate");
                }
            }

            foreach (Coroutine coroutine in _coroutines.ToArray())
            {
                if (coroutine.done)
                {
                    continue;
                }
                if (!Object.IsAlive(coroutine.owner))
                {
                    coroutine.Stop();
                    continue;
                }
                coroutine.Step();
            }
            _coroutines.RemoveAll(c => c.done);

            ProcessDestroys();
            Input.EndFrame();
        }

        /// <summary>These keys are down during the next frame (GetKeyDown and GetKey true).</summary>
        public static void SetKeysDown(params KeyCode[] keys) => Input.down.UnionWith(keys);

        /// <summary>These keys are held (GetKey true) until the next call; keys no longer held are up for one frame.</summary>
        public static void SetKeysHeld(params KeyCode[] keys)
        {
            HashSet<KeyCode> now = new HashSet<KeyCode>(keys);
            foreach (KeyCode key in Input.held)
            {
                if (!now.Contains(key))
                {
                    Input.up.Add(key);
                }
            }
            Input.held.Clear();
            Input.held.UnionWith(now);
        }

        /// <summary>Destroys every scene object at once (OnDestroy only) and resets time, coroutines, pending destroys and keys.</summary>
        public static void ClearScene()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (GameObject root in RootObjects)
                {
                    any = true;
                    DestroyNow(root, false);
                }
                if (!any)
                {
                    break;
                }
            }
            _pendingDestroys.Clear();
            _delayedDestroys.Clear();
            foreach (Coroutine coroutine in _coroutines.ToArray())
            {
                coroutine.Stop();
            }
            _coroutines.Clear();
            _objects.RemoveAll(g => g.destroyed);
            Input.down.Clear();
            Input.held.Clear();
            Input.up.Clear();
            Time.timeD = 0;
            Time.deltaTime = 0f;
            Time.unscaledDeltaTime = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
        }

        /// <summary>Forgets the loaded prefabs and assets, so the next Resources.Load reads the files again.</summary>
        public static void ClearResourcesCache() => Resources.ClearCache();

        internal static void Register(GameObject go) => _objects.Add(go);

        internal static void AddCoroutine(Coroutine coroutine) => _coroutines.Add(coroutine);

        /// <summary>A snapshot of the live scene objects in creation order.</summary>
        internal static List<GameObject> SceneObjects()
        {
            List<GameObject> result = new List<GameObject>();
            foreach (GameObject go in _objects)
            {
                if (go.InScene)
                {
                    result.Add(go);
                }
            }
            return result;
        }

        internal static IEnumerable<T> FindInScene<T>()
        {
            foreach (GameObject go in SceneObjects())
            {
                if (go.destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                if (go is T self)
                {
                    yield return self;
                }
                foreach (Component component in go.components.ToArray())
                {
                    if (!component.destroyed && component is T found)
                    {
                        yield return found;
                    }
                }
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> result = new List<MonoBehaviour>();
            foreach (GameObject go in SceneObjects())
            {
                foreach (Component component in go.components)
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        result.Add(behaviour);
                    }
                }
            }
            return result;
        }

        private static bool Runnable(MonoBehaviour b)
        {
            return !b.destroyed && b.awoken && b.enabledFlag && b.go != null && b.go.InScene && b.go.activeInHierarchy;
        }

        /// <summary>Calls a message (Awake, Start, Update...) declared on the behaviour's class or a base class.</summary>
        internal static object Send(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = FindMessage(behaviour.GetType(), message);
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e);
                return null;
            }
        }

        private static MethodInfo FindMessage(Type type, string message)
        {
            string key = type.AssemblyQualifiedName + ":" + message;
            if (_messages.TryGetValue(key, out MethodInfo cached))
            {
                return cached;
            }
            MethodInfo found = null;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                found = t.GetMethod(message, flags, null, Type.EmptyTypes, null);
            }
            _messages[key] = found;
            return found;
        }

        internal static void Report(Exception e)
        {
            if (RethrowExceptions)
            {
                ExceptionDispatchInfo.Capture(e).Throw();
            }
            Debug.LogException(e);
        }

        /// <summary>Awake (once) then OnEnable, for a behaviour whose object is active in the scene.</summary>
        internal static void Activate(MonoBehaviour behaviour)
        {
            if (behaviour.destroyed)
            {
                return;
            }
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabledFlag && !behaviour.destroyed && behaviour.go.activeInHierarchy)
            {
                Send(behaviour, "OnEnable");
            }
        }

        /// <summary>The object just became active in the scene: wake and enable its behaviours and its active children's.</summary>
        internal static void ActivateTree(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in go.components.ToArray())
            {
                if (component is MonoBehaviour behaviour && go.activeInHierarchy)
                {
                    Activate(behaviour);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                ActivateTree(child.gameObject);
            }
        }

        /// <summary>The object is about to stop being active: OnDisable and stop coroutines, down its active subtree.</summary>
        internal static void DeactivateTree(GameObject go)
        {
            foreach (Component component in go.components.ToArray())
            {
                if (component is MonoBehaviour behaviour && !behaviour.destroyed)
                {
                    behaviour.StopAllCoroutines();
                    if (behaviour.awoken && behaviour.enabledFlag)
                    {
                        Send(behaviour, "OnDisable");
                    }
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

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (!Object.IsAlive(obj))
            {
                return;
            }
            if (delay > 0f)
            {
                _delayedDestroys.Add(new KeyValuePair<Object, double>(obj, Time.timeD + delay));
            }
            else if (!_pendingDestroys.Contains(obj))
            {
                _pendingDestroys.Add(obj);
            }
        }

        private static void ProcessDestroys()
        {
            List<KeyValuePair<Object, double>> due = _delayedDestroys.FindAll(p => p.Value <= Time.timeD);
            _delayedDestroys.RemoveAll(p => p.Value <= Time.timeD);
            foreach (KeyValuePair<Object, double> pair in due)
            {
                ScheduleDestroy(pair.Key, 0f);
            }
            for (int guard = 0; guard < 100 && _pendingDestroys.Count > 0; guard++)
            {
                Object[] batch = _pendingDestroys.ToArray();
                _pendingDestroys.Clear();
                foreach (Object obj in batch)
                {
                    DestroyNow(obj, true);
                }
            }
            _objects.RemoveAll(g => g.destroyed);
        }

        internal static void DestroyNow(Object obj, bool callOnDisable)
        {
            if (!Object.IsAlive(obj) || !_destroying.Add(obj))
            {
                return;
            }
            try
            {
                switch (obj)
                {
                    case GameObject go:
                        DestroyTree(go, callOnDisable);
                        go.transform.parentT?.children.Remove(go.transform);
                        break;
                    case Transform _:
                        Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
                        break;
                    case Component component:
                        DestroyComponent(component, callOnDisable, component.go != null && component.go.InScene && component.go.activeInHierarchy);
                        break;
                    default:
                        obj.destroyed = true;
                        break;
                }
            }
            finally
            {
                _destroying.Remove(obj);
            }
        }

        private static void DestroyTree(GameObject go, bool callOnDisable)
        {
            bool active = go.InScene && go.activeInHierarchy;
            foreach (Component component in go.components.ToArray())
            {
                if (!(component is Transform))
                {
                    DestroyComponent(component, callOnDisable, active);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (!child.gameObject.destroyed)
                {
                    DestroyTree(child.gameObject, callOnDisable);
                }
            }
            go.transform.destroyed = true;
            go.destroyed = true;
        }

        private static void DestroyComponent(Component component, bool callOnDisable, bool active)
        {
            if (component.destroyed)
            {
                return;
            }
            if (component is MonoBehaviour behaviour)
            {
                behaviour.StopAllCoroutines();
                if (behaviour.awoken)
                {
                    if (callOnDisable && active && behaviour.enabledFlag)
                    {
                        Send(behaviour, "OnDisable");
                    }
                    Send(behaviour, "OnDestroy");
                }
            }
            component.destroyed = true;
            component.go?.components.Remove(component);
        }
    }
}
