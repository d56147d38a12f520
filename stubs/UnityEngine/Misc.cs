// Stand-in for Unity's small engine classes: Time, Input, KeyCode, Debug, the plain-state components
// (Animator, Animation, AudioSource, ParticleSystem, Rigidbody), simple assets and the script attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Time
{
    // Game time kept in double so that many small steps add up exactly enough.
    internal static double timeD;
    internal static int frameCount;
    public static float deltaTime { get; internal set; }
    public static float time => (float)timeD;
}

public enum KeyCode
{
    Space = 32,
    A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    UpArrow = 273, DownArrow, RightArrow, LeftArrow,
    LeftShift = 304
}

// Keys are set by the host (EngineHost.SetKeysDown): down for one frame, up the frame after; there is no mouse.
public static class Input
{
    internal static readonly HashSet<KeyCode> down = new(), up = new();
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    public static bool GetKeyUp(KeyCode key) => up.Contains(key);

    // "Horizontal" from A/D (or the arrows), "Vertical" from S/W; else 0.
    public static float GetAxis(string axisName) => axisName switch
    {
        "Horizontal" => Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow),
        "Vertical" => Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow),
        _ => 0f
    };

    private static float Axis(KeyCode key, KeyCode alternative) => down.Contains(key) || down.Contains(alternative) ? 1f : 0f;
}

public static class Debug
{
    public static void Log(object message) => Console.Out.WriteLine("[Log] " + message);
    public static void LogWarning(object message) => Console.Out.WriteLine("[Warning] " + message);
    public static void LogError(object message) => Console.Out.WriteLine("[Error] " + message);
}

// Plain state: triggers are remembered; there is no animation.
public class Animator : Component
{
    private readonly List<string> _triggers = new();
    // The trigger set last and not reset since, or null.
    public string LastTrigger => _triggers.LastOrDefault();
    public void ResetTrigger(string name) => _triggers.Remove(name);

    public void SetTrigger(string name)
    {
        _triggers.Remove(name);
        _triggers.Add(name);
    }
}

public class Animation : Component
{
    public bool isPlaying { get; private set; }
    public bool Play() => isPlaying = true;
}

public class AudioClip : Object
{
}

public class AudioSource : Component
{
    public AudioClip clip;
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class ParticleSystem : Component
{
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public class Rigidbody : Component
{
    public bool isKinematic;
}

public class TextAsset : Object
{
    public string text;
}

public sealed class HideInInspector : Attribute
{
}
