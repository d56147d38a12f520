// Stand-in for Unity's small engine classes: Time, Input, KeyCode, Debug, the plain-state components
// (Animator, Animation, AudioSource, ParticleSystem, Rigidbody, Light), simple assets and the script attributes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        private static readonly Stopwatch _clock = Stopwatch.StartNew();

        /// <summary>Game time kept in double so that many small steps add up exactly enough.</summary>
        internal static double timeD;

        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time => (float)timeD;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
        public static float realtimeSinceStartup => (float)_clock.Elapsed.TotalSeconds;
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    /// <summary>Keys are set by the host (EngineHost.SetKeysDown / SetKeysHeld); there is no mouse.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => down.Contains(key) || held.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        public static bool anyKeyDown => down.Count > 0;

        /// <summary>"Horizontal" from A/D (or the arrows), "Vertical" from S/W; else 0.</summary>
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal":
                    return Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow);
                case "Vertical":
                    return Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow);
                default:
                    return 0f;
            }
        }

        public static float GetAxisRaw(string axisName) => GetAxis(axisName);

        private static float Axis(KeyCode key, KeyCode alternative) => GetKey(key) || GetKey(alternative) ? 1f : 0f;

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine("[Log] " + message);
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message) => Console.Out.WriteLine("[Warning] " + message);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => Console.Out.WriteLine("[Error] " + message);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogException(Exception exception) => Console.Out.WriteLine("[Error] " + exception);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
    }

    /// <summary>Plain state: parameters and triggers are remembered; there is no animation.</summary>
    public class Animator : Behaviour
    {
        private readonly List<string> _triggers = new List<string>();
        private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();

        public float speed { get; set; } = 1f;

        /// <summary>The state last given to Play.</summary>
        public string CurrentState { get; private set; }

        /// <summary>The trigger set last and not reset since, or null.</summary>
        public string LastTrigger => _triggers.Count > 0 ? _triggers[_triggers.Count - 1] : null;

        public bool IsTriggerSet(string name) => _triggers.Contains(name);

        public void SetTrigger(string name)
        {
            _triggers.Remove(name);
            _triggers.Add(name);
        }

        public void ResetTrigger(string name) => _triggers.Remove(name);

        public void SetBool(string name, bool value) => _parameters[name] = value;
        public bool GetBool(string name) => _parameters.TryGetValue(name, out object v) && v is bool b && b;
        public void SetFloat(string name, float value) => _parameters[name] = value;
        public float GetFloat(string name) => _parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
        public void SetInteger(string name, int value) => _parameters[name] = value;
        public int GetInteger(string name) => _parameters.TryGetValue(name, out object v) && v is int i ? i : 0;
        public void Play(string stateName) => CurrentState = stateName;
    }

    /// <summary>Plain state: playing or not, and the clip name last played.</summary>
    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public string CurrentClip { get; private set; }

        public bool Play()
        {
            isPlaying = true;
            return true;
        }

        public bool Play(string animation)
        {
            CurrentClip = animation;
            isPlaying = true;
            return true;
        }

        public void Stop() => isPlaying = false;
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    /// <summary>Plain state: playing or not; one-shots are counted.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public AudioClip LastOneShot { get; private set; }
        public int OneShotCount { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f)
        {
            LastOneShot = oneShot;
            OneShotCount++;
        }
    }

    /// <summary>Plain state: playing or not, and how many particles were emitted by Emit.</summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isStopped => !isPlaying;
        public int EmittedCount { get; private set; }

        public void Play() => isPlaying = true;
        public void Play(bool withChildren) => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Stop(bool withChildren) => isPlaying = false;
        public void Emit(int count) => EmittedCount += count;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1f;
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public Color color { get; set; } = Color.white;
    }

    public class TextAsset : Object
    {
        public TextAsset()
            : this(string.Empty)
        {
        }

        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
        public byte[] bytes => Encoding.UTF8.GetBytes(text);
        public override string ToString() => text;
    }

    public class Texture2D : Object
    {
    }

    public class Sprite : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public Type m_Type1;
        public Type m_Type2;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }

        public RequireComponent(Type requiredComponent, Type requiredComponent2)
        {
            m_Type0 = requiredComponent;
            m_Type1 = requiredComponent2;
        }

        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3)
        {
            m_Type0 = requiredComponent;
            m_Type1 = requiredComponent2;
            m_Type2 = requiredComponent3;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }
}
