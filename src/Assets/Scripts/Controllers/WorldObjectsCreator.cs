using Assets.Scripts.Controllers.CraftResources;
using Assets.Scripts.Controllers.World;
using Assets.Scripts.Models.MultiplayerWorld;
using UnityEngine;

namespace Assets.Scripts.Controllers
{
    public class WorldObjectsCreator
    {
        private readonly GameManager _gameManager;

        public WorldObjectsCreator(GameManager gameManager)
        {
            _gameManager = gameManager;
        }

        public void RemoveWorldItem(WorldItem worldItem)
        {
            WorldObjectsPool.WorldItemsPool.Remove(worldItem.GlobalId);
            Object.Destroy(worldItem.gameObject);
        }

        public void RemoveResourceSpawner(CraftResourceSpawner spawner)
        {
            WorldObjectsPool.ResourceSpawnersPool.Remove(spawner.GlobalId);
        }
    }
}
