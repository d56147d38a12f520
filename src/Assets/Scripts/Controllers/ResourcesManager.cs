using UnityEngine;

namespace Assets.Scripts.Controllers
{
    public class ResourcesManager
    {
        public GameObject AddChild(GameObject parent, string prefabPath)
        {
            GameObject child = Object.Instantiate(Resources.Load<GameObject>(prefabPath));
            child.transform.SetParent(parent.transform, false);
            return child;
        }
    }
}
