using UnityEngine;

namespace Assets.Scripts.UI.HUD
{
    /// <summary>
    /// One line of news for the player, cleared after a few seconds.
    /// </summary>
    public class InfoLog : MonoBehaviour
    {
        public UILabel Label;
        public float ShowTime = 4.0f;
        private float _timeLeft;

        public void ShowText(string text)
        {
            Label.text = string.Empty;
            Label.text = text;
            _timeLeft = ShowTime;
        }

        void Update()
        {
            if (_timeLeft > 0)
            {
                _timeLeft -= Time.deltaTime;
                if (_timeLeft <= 0)
                {
                    Label.text = string.Empty;
                }
            }
        }
    }
}
