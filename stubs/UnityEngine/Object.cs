// Stand-in for Unity's UnityEngine.Object: names, instance ids, Unity's null semantics,
// Destroy (deferred to the end of the frame), Find and Instantiate.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int _nextId;
        private int _id = ++_nextId;
        private string _name;

        /// <summary>Set once the engine has destroyed the object; it then compares equal to null.</summary>
        internal bool destroyed;

        public virtual string name
        {
            get => _name;
            set => _name = value;
        }

        public int GetInstanceID() => _id;

        internal static bool IsAlive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static implicit operator bool(Object o) => IsAlive(o);

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null);
            bool bNull = ReferenceEquals(b, null);
            if (aNull && bNull)
            {
                return true;
            }
            if (bNull)
            {
                return !IsAlive(a);
            }
            if (aNull)
            {
                return !IsAlive(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other)
        {
            if (other == null)
            {
                return !IsAlive(this);
            }
            return other is Object o && this == o;
        }

        public override int GetHashCode() => _id;

        public override string ToString() => name;

        public static void Destroy(Object obj) => EngineHost.ScheduleDestroy(obj, 0f);

        public static void Destroy(Object obj, float delay) => EngineHost.ScheduleDestroy(obj, delay);

        public static void DestroyImmediate(Object obj) => EngineHost.DestroyNow(obj, true);

        /// <summary>The first object of type T on an active scene object (T may be a class or an interface).</summary>
        public static T FindObjectOfType<T>()
        {
            foreach (T found in EngineHost.FindInScene<T>())
            {
                return found;
            }
            return default;
        }

        public static T[] FindObjectsOfType<T>() => new List<T>(EngineHost.FindInScene<T>()).ToArray();

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object found in EngineHost.FindInScene<Object>())
            {
                if (type.IsInstanceOfType(found))
                {
                    return found;
                }
            }
            return null;
        }

        public static Object Instantiate(Object original) => Cloner.Instantiate(original, null, false, null, null);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Cloner.Instantiate(original, null, false, position, rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return Cloner.Instantiate(original, parent, false, position, rotation);
        }

        public static Object Instantiate(Object original, Transform parent) => Cloner.Instantiate(original, parent, false, null, null);

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            return Cloner.Instantiate(original, parent, instantiateInWorldSpace, null, null);
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);

        /// <summary>A shallow copy with a fresh id, for assets that are not game objects.</summary>
        internal Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            copy._id = ++_nextId;
            copy.destroyed = false;
            return copy;
        }
    }
}
