using UnityEngine;

namespace Assets.Scripts.UI.HUD
{
    /// <summary>
    /// Holds only the fill sprite; presses reach the player through PlayerMainHUD.
    /// </summary>
    public class UseButton : MonoBehaviour
    {
        public UISprite FillSprite;
    }
}
