using Assets.Scripts.Models;
using Assets.Scripts.Models.MultiplayerWorld;
using UnityEngine;

namespace Assets.Scripts.Controllers.World
{
    /// <summary>
    /// An item stack lying in the world, to be picked up. It tells the player how near it is.
    /// </summary>
    public class WorldItem : MonoBehaviour
    {
        public string ItemType;
        public int Amount = 1;
        public string LocalizationName;
        [HideInInspector]
        public int GlobalId = -1;
        public float SqrDistToPlayer { get; private set; }
        private PlayerViewController _player;

        void Start()
        {
            WorldObjectsPool.AddWorldItem(this);
            _player = FindObjectOfType<GameManager>().Player;
        }

        void Update()
        {
            SqrDistToPlayer = (transform.position - _player.transform.position).sqrMagnitude;
            _player.UpdateNearWorldItem(SqrDistToPlayer, this);
        }

        public ItemHolder Get()
        {
            return FactoryManager.ItemHolderFactory.GetItem(ItemType, Amount);
        }
    }
}
