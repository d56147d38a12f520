using UnityEngine;

namespace Assets.Scripts.Models
{
    /// <summary>
    /// Sends a hit on this collider to the destructible object it names.
    /// </summary>
    public class DestructibleObjReference : MonoBehaviour
    {
        public GameObject DestructibleObj;
    }
}
