using UnityEngine;

namespace Assets.Scripts.Controllers.World
{
    /// <summary>
    /// An item stack lying in the world, to be picked up.
    /// </summary>
    public class WorldItem : MonoBehaviour
    {
        public string ItemType;
        public int Amount = 1;
        public string LocalizationName;
        [HideInInspector]
        public int GlobalId = -1;
        public float SqrDistToPlayer { get; private set; }

        public ItemHolder Get()
        {
            throw new System.NotImplementedException();
        }
    }
}
