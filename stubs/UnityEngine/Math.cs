// Stand-in for Unity's math types (Vector3, Quaternion, Mathf, Random, Bounds, Ray, RaycastHit).
// Written from the game's calls; behaves as Unity does, plainly.
using System;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0f) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 zero => new(0f, 0f, 0f);
    public static Vector3 one => new(1f, 1f, 1f);
    public static Vector3 up => new(0f, 1f, 0f);
    public static Vector3 forward => new(0f, 0f, 1f);
    public static Vector3 back => new(0f, 0f, -1f);
    public static Vector3 right => new(1f, 0f, 0f);

    /// <summary>
    /// Any index other than 0 or 1 reads z, and there is no setter; Unity's indexer can also write,
    /// and it throws IndexOutOfRangeException for an index outside 0 to 2.
    /// </summary>
    internal float this[int index] => index == 0 ? x : index == 1 ? y : z;

    public float sqrMagnitude => x * x + y * y + z * z;
    public float magnitude => (float)Math.Sqrt(sqrMagnitude);
    public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
    public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
    public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
    /// <summary>
    /// Internal here, so game code cannot call Cross or Scale, which Unity makes public.
    /// </summary>
    internal static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    internal static Vector3 Scale(Vector3 a, Vector3 b) => new(a.x * b.x, a.y * b.y, a.z * b.z);
    public override bool Equals(object obj) => obj is Vector3 v && x == v.x && y == v.y && z == v.z;
    public override int GetHashCode() => HashCode.Combine(x, y, z);
}

public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);
    public static Quaternion identity => new(0f, 0f, 0f, 1f);
    // Unity's convention: rotate about Z, then X, then Y.
    public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
    public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

    public Vector3 eulerAngles
    {
        get
        {
            // Rotation matrix entries of R = Ry * Rx * Rz.
            float sinX = Math.Clamp(-2f * (y * z - x * w), -1f, 1f);
            float ex = (float)Math.Asin(sinX), ey, ez = 0f;
            if (Math.Abs(sinX) < 0.99999f)
            {
                ey = (float)Math.Atan2(2f * (x * z + y * w), 1f - 2f * (x * x + y * y));
                ez = (float)Math.Atan2(2f * (x * y + z * w), 1f - 2f * (x * x + z * z));
            }
            else
            {
                ey = (float)Math.Atan2(-2f * (x * z - y * w), 1f - 2f * (y * y + z * z));
            }
            return new Vector3(Wrap360(ex * Mathf.Rad2Deg), Wrap360(ey * Mathf.Rad2Deg), Wrap360(ez * Mathf.Rad2Deg));
        }
    }

    private static float Wrap360(float angle)
    {
        angle %= 360f;
        if (angle < 0f)
        {
            angle += 360f;
        }
        return angle >= 360f ? 0f : angle;
    }

    /// <summary>
    /// Private here, while Unity's Quaternion.AngleAxis is public.
    /// </summary>
    private static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        double half = angle * Mathf.Deg2Rad * 0.5;
        float s = (float)Math.Sin(half);
        return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
        a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Vector3 u = new(q.x, q.y, q.z);
        Vector3 t = 2f * Vector3.Cross(u, v);
        return v + q.w * t + Vector3.Cross(u, t);
    }

    private static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
    /// <summary>
    /// Internal, unlike Unity's public Quaternion.Inverse; the conjugate it returns equals the
    /// inverse only for a unit quaternion.
    /// </summary>
    internal static Quaternion Inverse(Quaternion q) => new(-q.x, -q.y, -q.z, q.w);

    public static Quaternion LookRotation(Vector3 forward)
    {
        if (forward.sqrMagnitude < 1e-12f)
        {
            return identity;
        }
        Vector3 f = forward.normalized;
        Vector3 r = Vector3.Cross(Vector3.up, f);
        if (r.sqrMagnitude < 1e-12f)
        {
            // Looking straight along the up vector: pick any perpendicular right.
            r = Vector3.Cross(Math.Abs(f.x) < 0.9f ? Vector3.right : Vector3.forward, f);
        }
        r = r.normalized;
        Vector3 u = Vector3.Cross(f, r);
        // From the rotation matrix whose columns are r, u and f.
        float trace = r.x + u.y + f.z;
        Quaternion q;
        if (trace > 0f)
        {
            float s = (float)Math.Sqrt(trace + 1f) * 2f;
            q = new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
        }
        else if (r.x > u.y && r.x > f.z)
        {
            float s = (float)Math.Sqrt(1f + r.x - u.y - f.z) * 2f;
            q = new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
        }
        else if (u.y > f.z)
        {
            float s = (float)Math.Sqrt(1f + u.y - r.x - f.z) * 2f;
            q = new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
        }
        else
        {
            float s = (float)Math.Sqrt(1f + f.z - r.x - u.y) * 2f;
            q = new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, 0.25f * s, (r.y - u.x) / s);
        }
        return Normalize(q);
    }

    private static Quaternion Normalize(Quaternion q)
    {
        float m = (float)Math.Sqrt(Dot(q, q));
        return m < 1e-12f ? identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
    }

    public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    {
        t = Mathf.Clamp01(t);
        float sign = Dot(a, b) < 0f ? -1f : 1f;
        return Normalize(new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t));
    }
}

public static class Mathf
{
    /// <summary>
    /// Internal, while Unity's Mathf.Deg2Rad and Mathf.Rad2Deg are public.
    /// </summary>
    internal const float Deg2Rad = (float)Math.PI / 180f;
    internal const float Rad2Deg = 180f / (float)Math.PI;
    public static float Clamp01(float v) => v < 0f ? 0f : v > 1f ? 1f : v;
    public static float Floor(float f) => (float)Math.Floor(f);
    public static int FloorToInt(float f) => (int)Math.Floor(f);
    public static int RoundToInt(float f) => (int)Math.Round(f);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
}

public static class Random
{
    private static readonly System.Random _rng = new();
    // An int in [min, max): the top is excluded.
    public static int Range(int min, int max) => max <= min ? min : _rng.Next(min, max);
    // A float in [min, max]: both ends included.
    public static float Range(float min, float max) => min + (max - min) * (_rng.Next(0, (1 << 24) + 1) / (float)(1 << 24));
}

public struct Bounds
{
    public Vector3 center, extents;
    public Bounds(Vector3 center, Vector3 size) => (this.center, extents) = (center, size * 0.5f);
    public Vector3 min => center - extents;
    public Vector3 max => center + extents;

    public bool Intersects(Bounds other)
    {
        Vector3 lo = min, hi = max, olo = other.min, ohi = other.max;
        return lo.x <= ohi.x && hi.x >= olo.x && lo.y <= ohi.y && hi.y >= olo.y && lo.z <= ohi.z && hi.z >= olo.z;
    }
}

public struct Ray
{
    public Vector3 origin, direction;
    public Ray(Vector3 origin, Vector3 direction) => (this.origin, this.direction) = (origin, direction.normalized);
}

public struct RaycastHit
{
    public Collider collider;
    public Vector3 point;
    public float distance;
}
