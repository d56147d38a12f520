// Stand-in for Unity's colliders, terrain, raycasts and camera: rays are tested against the oriented
// boxes of BoxColliders and the flat planes of TerrainColliders; the nearest hit wins.
using System;
using System.Linq;

namespace UnityEngine;

public abstract class Collider : Component
{
    // The world axis-aligned box around the collider.
    public virtual Bounds bounds => new(transform.position, Vector3.zero);
    // The distance along the ray to where it enters the collider; negative when it misses.
    internal abstract float Distance(Ray ray);
    // Where the ray at that distance meets the collider.
    internal virtual Vector3 Point(Ray ray, float distance) => ray.origin + ray.direction * distance;
}

public class BoxCollider : Collider
{
    public Vector3 center, size = Vector3.one;

    private Vector3 HalfExtents => Abs(Vector3.Scale(size, transform.lossyScale)) * 0.5f;
    private static Vector3 Abs(Vector3 v) => new(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));

    public override Bounds bounds
    {
        get
        {
            Vector3 half = HalfExtents;
            Quaternion rotation = transform.rotation;
            Vector3 extents = Abs(rotation * new Vector3(half.x, 0f, 0f)) + Abs(rotation * new Vector3(0f, half.y, 0f)) + Abs(rotation * new Vector3(0f, 0f, half.z));
            return new Bounds(transform.TransformPoint(center), extents * 2f);
        }
    }

    internal override float Distance(Ray ray)
    {
        Quaternion inverse = Quaternion.Inverse(transform.rotation);
        Vector3 origin = inverse * (ray.origin - transform.TransformPoint(center)), direction = inverse * ray.direction, half = HalfExtents;
        float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
        for (int axis = 0; axis < 3; axis++)
        {
            if (Math.Abs(direction[axis]) < 1e-9f)
            {
                if (Math.Abs(origin[axis]) > half[axis])
                {
                    return -1f;
                }
                continue;
            }
            float t1 = (-half[axis] - origin[axis]) / direction[axis], t2 = (half[axis] - origin[axis]) / direction[axis];
            if (t1 > t2)
            {
                (t1, t2) = (t2, t1);
            }
            tMin = t1 > tMin ? t1 : tMin;
            tMax = Math.Min(tMax, t2);
            if (tMin > tMax)
            {
                return -1f;
            }
        }
        // As in Unity, a ray that starts inside the box does not hit it: tMin is then negative.
        return tMin;
    }
}

// The terrain's collider: the horizontal plane at its object's height, hit from above.
public class TerrainCollider : Collider
{
    internal override float Distance(Ray ray)
    {
        float height = transform.position.y;
        return ray.origin.y >= height && ray.direction.y < 0f ? (ray.origin.y - height) / -ray.direction.y : -1f;
    }

    // Exactly at the terrain's height, which float rounding along the ray would miss.
    internal override Vector3 Point(Ray ray, float distance)
    {
        Vector3 point = base.Point(ray, distance);
        return new Vector3(point.x, transform.position.y, point.z);
    }
}

public class Terrain : Component
{
    // The first Terrain on an active scene object.
    public static Terrain activeTerrain => Object.FindObjectOfType<Terrain>();
    // The terrain is flat: its height everywhere is its object's world y.
    public float SampleHeight(Vector3 worldPosition) => transform.position.y;
}

public static class Physics
{
    // The nearest hit within maxDistance on a collider of an active scene object outside the Ignore Raycast layer (2).
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = default;
        foreach (GameObject go in EngineHost.SceneObjects().Where(g => g.layer != 2 && g.activeInHierarchy))
        {
            foreach (Collider collider in go.components.OfType<Collider>())
            {
                float distance = collider.Distance(ray);
                if (distance >= 0f && distance <= maxDistance && (hitInfo.collider is null || distance < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = collider, distance = distance, point = collider.Point(ray, distance) };
                }
            }
        }
        return hitInfo.collider is not null;
    }
}

public class Camera : Component
{
    private readonly float _fieldOfView = 60f, _aspect = 16f / 9f;
    // The first camera on an active scene object.
    public static Camera main => Object.FindObjectOfType<Camera>();

    // A ray from the camera's position; (0.5, 0.5) is exactly along its forward.
    public Ray ViewportPointToRay(Vector3 position)
    {
        float halfHeight = (float)Math.Tan(_fieldOfView * 0.5f * Mathf.Deg2Rad), halfWidth = halfHeight * _aspect;
        return new Ray(transform.position, transform.rotation * new Vector3((position.x - 0.5f) * 2f * halfWidth, (position.y - 0.5f) * 2f * halfHeight, 1f));
    }
}
