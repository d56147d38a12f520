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
            GameObject view = Object.Instantiate(prefab);
            view.transform.SetParent(UIRoot.list[0].transform, false);
            return view.GetComponent<UIView>();
        }

        public UIView ShowView(string prefabPath)
        {
            return ShowView(Resources.Load<GameObject>(prefabPath));
        }
    }
}
