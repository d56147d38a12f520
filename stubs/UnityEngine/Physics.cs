// Stand-in for Unity's colliders, terrain, raycasts and camera: rays are tested against the oriented
// boxes of BoxColliders and the flat planes of TerrainColliders; the nearest hit wins.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        /// <summary>The world axis-aligned box around the collider.</summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        internal virtual bool RaycastLocal(Ray ray, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;

        private Vector3 HalfExtents
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), Math.Abs(size.z * scale.z)) * 0.5f;
            }
        }

        public override Bounds bounds
        {
            get
            {
                Vector3 half = HalfExtents;
                Quaternion rotation = transform.rotation;
                Vector3 ax = rotation * new Vector3(half.x, 0f, 0f);
                Vector3 ay = rotation * new Vector3(0f, half.y, 0f);
                Vector3 az = rotation * new Vector3(0f, 0f, half.z);
                Vector3 extents = new Vector3(
                    Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                    Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                    Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
                return new Bounds(transform.TransformPoint(center), extents * 2f);
            }
        }

        internal override bool RaycastLocal(Ray ray, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            Quaternion rotation = transform.rotation;
            Quaternion inverse = Quaternion.Inverse(rotation);
            Vector3 origin = inverse * (ray.origin - transform.TransformPoint(center));
            Vector3 direction = inverse * ray.direction;
            Vector3 half = HalfExtents;
            float tMin = float.NegativeInfinity;
            float tMax = float.PositiveInfinity;
            int hitAxis = -1;
            for (int axis = 0; axis < 3; axis++)
            {
                if (Math.Abs(direction[axis]) < 1e-9f)
                {
                    if (Math.Abs(origin[axis]) > half[axis])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (-half[axis] - origin[axis]) / direction[axis];
                float t2 = (half[axis] - origin[axis]) / direction[axis];
                if (t1 > t2)
                {
                    (t1, t2) = (t2, t1);
                }
                if (t1 > tMin)
                {
                    tMin = t1;
                    hitAxis = axis;
                }
                tMax = Math.Min(tMax, t2);
                if (tMin > tMax)
                {
                    return false;
                }
            }
            // As in Unity, a ray that starts inside the box does not hit it.
            if (tMin < 0f || hitAxis < 0)
            {
                return false;
            }
            Vector3 localNormal = Vector3.zero;
            localNormal[hitAxis] = direction[hitAxis] > 0f ? -1f : 1f;
            normal = rotation * localNormal;
            distance = tMin;
            return true;
        }
    }

    /// <summary>The terrain's collider: the horizontal plane at its object's height, hit from above.</summary>
    public class TerrainCollider : Collider
    {
        internal override bool RaycastLocal(Ray ray, out float distance, out Vector3 normal)
        {
            float height = transform.position.y;
            normal = Vector3.up;
            distance = 0f;
            if (ray.origin.y < height || ray.direction.y >= 0f)
            {
                return false;
            }
            distance = (ray.origin.y - height) / -ray.direction.y;
            return true;
        }
    }

    public class Terrain : Component
    {
        /// <summary>The first Terrain on an active scene object.</summary>
        public static Terrain activeTerrain => Object.FindObjectOfType<Terrain>();

        /// <summary>The terrain is flat: its height everywhere is its object's world y.</summary>
        public float SampleHeight(Vector3 worldPosition) => transform.position.y;
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 2;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            RaycastHit[] hits = RaycastAll(ray, maxDistance);
            hitInfo = hits.Length > 0 ? hits[0] : default;
            return hits.Length > 0;
        }

        public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity) => Raycast(ray, out RaycastHit _, maxDistance);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity)
        {
            return Raycast(new Ray(origin, direction), out RaycastHit _, maxDistance);
        }

        /// <summary>Every hit within maxDistance, nearest first.</summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (GameObject go in EngineHost.SceneObjects())
            {
                if (go.layer == IgnoreRaycastLayer || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component component in go.components)
                {
                    if (component is Collider collider && !collider.destroyed && collider.enabled
                        && collider.RaycastLocal(ray, out float distance, out Vector3 normal) && distance <= maxDistance)
                    {
                        hits.Add(new RaycastHit { collider = collider, distance = distance, point = ray.GetPoint(distance), normal = normal });
                    }
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float aspect { get; set; } = 16f / 9f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;

        /// <summary>The first enabled camera tagged "MainCamera" on an active scene object, else the first enabled camera.</summary>
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Camera camera in EngineHost.FindInScene<Camera>())
                {
                    if (!camera.enabled)
                    {
                        continue;
                    }
                    if (camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                    first = first ?? camera;
                }
                return first;
            }
        }

        /// <summary>A ray from the camera's position; (0.5, 0.5) is exactly along its forward.</summary>
        public Ray ViewportPointToRay(Vector3 position)
        {
            float halfHeight = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float halfWidth = halfHeight * aspect;
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * halfWidth, (position.y - 0.5f) * 2f * halfHeight, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}
