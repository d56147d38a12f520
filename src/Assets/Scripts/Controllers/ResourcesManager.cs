/*
 * Loads a prefab by resource path and instantiates it as a child of the given object.
 */
using UnityEngine;

namespace Assets.Scripts.Controllers
{
    public class ResourcesManager
    {
        public GameObject AddChild(GameObject parent, string prefabPath)
        {
            return Object.Instantiate(Resources.Load<GameObject>(prefabPath), parent.transform);
        }
    }
}
