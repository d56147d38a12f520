/*
 * Lazily creates one shared instance on first access to Instance and forwards text to Unity's
 * Debug.Log.
 */
using UnityEngine;

namespace Assets.Scripts.Multiplayer
{
    public class ConsoleLogger
    {
        private static ConsoleLogger _instance;

        public static ConsoleLogger Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new ConsoleLogger();
                return _instance;
            }
        }

        public void ShowLogText(string text)
        {
            Debug.Log(text);
        }
    }
}
