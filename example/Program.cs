/*
 * Runs the example without an editor. Main builds the scene, runs one second of frames, then
 * passes each line read from standard input to Host.Execute until input ends or a "quit" line.
 * Execute splits a line into a command word, a first argument and a rest. It then acts on the UI,
 * the held keys, the player's transform or the real-time multiplayer object, and runs one frame of
 * 0.05 s. "wait" runs frames for the given seconds instead. Lookups go through the first UI root,
 * GameObject.Find, and the PlayerViewController that FindObjectOfType returns.
 */
using System;
using System.Text;
using GooglePlayGames;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Does Unity's part: builds the scene, runs frames and passes the commands read from standard
    /// input, one a line, to the game.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            SceneBuilder.Build();
            Host.RunFrames(1.0f);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!Host.Execute(line))
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The input commands of the example, shared with the tests.
    /// </summary>
    public static class Host
    {
        public const float FrameTime = 0.05f;

        public static void RunFrames(float seconds)
        {
            // Frames are counted by adding FrameTime in a float, so a span that is not a multiple
            // of 0.05 rounds up: 0.12 runs frames at t = 0, 0.05 and 0.10, three in all. Zero or a
            // negative span runs none.
            for (float t = 0; t < seconds; t += FrameTime)
            {
                EngineHost.RunFrame(FrameTime);
            }
        }

        /// <summary>
        /// Carries out one command; false on quit.
        /// </summary>
        public static bool Execute(string line)
        {
            // The limit of 3 keeps the rest of the line whole: "recv r hello world" gives "recv",
            // "r" and "hello world". A blank line gives no parts and is ignored without running a
            // frame.
            string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return true;
            }
            string arg = parts.Length > 1 ? parts[1] : null;
            switch (parts[0])
            {
                case "quit":
                    return false;
                case "click":
                case "press":
                case "release":
                    GameObject ui = UiObject(arg);
                    if (ui == null)
                    {
                        Console.WriteLine("unknown object: " + arg);
                        return true;
                    }
                    if (parts[0] == "click")
                    {
                        UIEventListener.Get(ui).Click();
                    }
                    else
                    {
                        // "press" sends a press and "release" sends its end.
                        UIEventListener.Get(ui).Press(parts[0] == "press");
                    }
                    break;
                case "key":
                    // Several keys may be held down in the same frame, e.g. "key W LeftShift".
                    string[] names = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    // Unlike the split above, this split has no limit, so every name after "key"
                    // is read; "key" alone sets an empty array.
                    KeyCode[] keys = new KeyCode[names.Length - 1];
                    for (int i = 1; i < names.Length; i++)
                    {
                        // Names match case-insensitively, so "leftshift" works. The first unknown
                        // name stops the command before any key is set or frame run.
                        if (!Enum.TryParse(names[i], true, out keys[i - 1]))
                        {
                            Console.WriteLine("unknown key: " + names[i]);
                            return true;
                        }
                    }
                    EngineHost.SetKeysDown(keys);
                    break;
                case "look":
                case "goto":
                    GameObject target = arg == null ? null : GameObject.Find(arg);
                    if (target == null)
                    {
                        Console.WriteLine("unknown object: " + arg);
                        return true;
                    }
                    if (parts[0] == "look")
                    {
                        Look(target);
                    }
                    else
                    {
                        GoTo(target);
                    }
                    break;
                case "wait":
                    float seconds;
                    // The invariant culture makes "0.5" parse the same on every locale. A missing
                    // argument is null and fails to parse.
                    if (!float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
                    {
                        Console.WriteLine("not a number of seconds: " + arg);
                        return true;
                    }
                    RunFrames(seconds);
                    // Returns before the shared frame below, so "wait" runs only the frames of its
                    // own span.
                    return true;
                case "join":
                    PlayGamesPlatform.Instance.RealTime.Join(arg);
                    break;
                case "recv":
                    // Without a third part, an empty payload is received.
                    PlayGamesPlatform.Instance.RealTime.Receive(arg, Encoding.UTF8.GetBytes(parts.Length > 2 ? parts[2] : ""));
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    return true;
            }
            // Each command that acted ends with one frame, so its effect is processed before the
            // next line. Failed lookups and unknown commands return earlier, without one.
            EngineHost.RunFrame(FrameTime);
            return true;
        }

        /// <summary>
        /// The UI object at a path under the UI root; a name matches its "(Clone)" as well. Null when
        /// there is none.
        /// </summary>
        public static GameObject UiObject(string path)
        {
            Transform current = UIRoot.list[0].transform;
            foreach (string name in (path ?? "").Split('/'))
            {
                // Each path segment is tried as written and then with "(Clone)", the suffix
                // Instantiate gives copies. Once a segment is missing, current stays null, so
                // "A/B" with no A gives null.
                current = current?.Find(name) ?? current?.Find(name + "(Clone)");
            }
            return current?.gameObject;
        }

        /// <summary>
        /// Turns the player, and its camera up or down, to face the target.
        /// </summary>
        public static void Look(GameObject target)
        {
            Transform player = Player.transform;
            Transform camera = Camera.main.transform;
            // Aims from the camera, not the player's feet, at the box centre that TargetPoint
            // gives.
            Vector3 toTarget = TargetPoint(target) - camera.position;
            // The player only turns about y, because the height is zeroed and the body stays
            // upright. The camera takes the full direction, so it tilts up or down.
            player.rotation = Quaternion.LookRotation(new Vector3(toTarget.x, 0, toTarget.z));
            camera.rotation = Quaternion.LookRotation(toTarget);
        }

        /// <summary>
        /// Stands the player 1.5 units from the target, facing it.
        /// </summary>
        public static void GoTo(GameObject target)
        {
            Transform player = Player.transform;
            Vector3 away = player.position - target.transform.position;
            away.y = 0;
            // A player within 0.1 units of the target (square 0.01) has no usable direction, so it
            // is put 1.5 units on the -z side.
            if (away.sqrMagnitude < 0.01f)
            {
                away = Vector3.back;
            }
            Vector3 position = target.transform.position + away.normalized * 1.5f;
            position.y = Terrain.activeTerrain.SampleHeight(position);
            player.position = position;
            // Looks after moving, because the aim depends on the new camera position.
            Look(target);
        }

        private static Vector3 TargetPoint(GameObject target)
        {
            BoxCollider box = target.GetComponentInChildren<BoxCollider>();
            return box != null ? box.bounds.center : target.transform.position;
        }

        private static Assets.Scripts.Models.PlayerViewController Player
        {
            // Searches the scene on every access and takes the first PlayerViewController found.
            get { return UnityEngine.Object.FindObjectOfType<Assets.Scripts.Models.PlayerViewController>(); }
        }
    }
}
