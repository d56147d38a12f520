/*
 * Instantiates UI view prefabs under the first UI root, given directly or by resource path, and
 * returns each one's UIView component.
 */
using Assets.Scripts.UI;
using UnityEngine;

namespace Assets.Scripts.Controllers
{
    /// <summary>
    /// Puts views under the UI root.
    /// </summary>
    public class DisplayManager
    {
        public UIView ShowView(GameObject prefab)
        {
            return Object.Instantiate(prefab, UIRoot.list[0].transform).GetComponent<UIView>();
        }

        public UIView ShowView(string prefabPath)
        {
            return ShowView(Resources.Load<GameObject>(prefabPath));
        }
    }
}
