using Assets.Scripts.Controllers;
using UnityEngine;

namespace Assets.Scripts.UI
{
    /// <summary>
    /// A panel of the user interface: shown and hidden as a whole.
    /// </summary>
    public class UIView : MonoBehaviour
    {
        protected GameManager GameManager;

        public bool IsShowing
        {
            get { return gameObject.activeSelf; }
        }

        public virtual void Init(GameManager gameManager)
        {
            GameManager = gameManager;
        }

        public virtual void Show()
        {
            gameObject.SetActive(true);
        }

        public virtual void Hide()
        {
            gameObject.SetActive(false);
        }

        public virtual void Refresh()
        {
        }
    }
}
