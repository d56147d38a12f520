// Stand-in for Unity's GameObject: a named object in the scene holding a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        /// <summary>For a root object: whether its hierarchy is in the scene (false for prefab templates).</summary>
        internal bool sceneRoot;

        internal bool activeFlag = true;
        private readonly Transform _transform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            sceneRoot = inScene;
            _transform = new Transform();
            Attach(_transform);
            EngineHost.Register(this);
        }

        public Transform transform => _transform;
        public GameObject gameObject => this;
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => activeFlag;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = _transform; t != null; t = t.parentT)
                {
                    if (!t.gameObject.activeFlag)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>Whether the object is part of the scene: not destroyed and under a scene root.</summary>
        internal bool InScene
        {
            get
            {
                if (destroyed)
                {
                    return false;
                }
                Transform t = _transform;
                while (t.parentT != null)
                {
                    t = t.parentT;
                }
                return t.gameObject.sceneRoot;
            }
        }

        public bool CompareTag(string value) => tag == value;

        public void SetActive(bool value)
        {
            if (activeFlag == value)
            {
                return;
            }
            bool before = InScene && activeInHierarchy;
            if (before)
            {
                EngineHost.DeactivateTree(this);
            }
            activeFlag = value;
            if (!before && InScene && activeInHierarchy)
            {
                EngineHost.ActivateTree(this);
            }
        }

        /// <summary>An active scene object by name, or by path "Root/Child/Leaf" from a root.</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            foreach (GameObject go in EngineHost.SceneObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (slash < 0 && go.name == path)
                {
                    return go;
                }
                if (slash >= 0 && go._transform.parentT == null && go.name == path.Substring(0, slash))
                {
                    Transform found = go._transform.Find(path.Substring(slash + 1));
                    if (found != null && found.gameObject.activeInHierarchy)
                    {
                        return found.gameObject;
                    }
                }
            }
            return null;
        }

        internal void Attach(Component component)
        {
            component.go = this;
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform))
            {
                return _transform;
            }
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type requiredType in new[] { required.m_Type0, required.m_Type1, required.m_Type2 })
                {
                    if (requiredType != null && GetComponent(requiredType) == null)
                    {
                        AddComponent(requiredType);
                    }
                }
            }
            Component component = Component.Create(type);
            Attach(component);
            if (InScene && activeInHierarchy && component is MonoBehaviour behaviour)
            {
                EngineHost.Activate(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && c is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            foreach (Component c in components)
            {
                if (!c.destroyed && c is T found)
                {
                    result.Add(found);
                }
            }
            return result.ToArray();
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> result = new List<T>();
            CollectInChildren(this, includeInactive, result);
            return result.ToArray();
        }

        private static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            result.AddRange(go.GetComponents<T>());
            foreach (Transform child in go._transform.children.ToArray())
            {
                CollectInChildren(child.gameObject, includeInactive, result);
            }
        }

        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            for (Transform t = _transform; t != null; t = t.parentT)
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    T found = t.gameObject.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default;
        }
    }
}
