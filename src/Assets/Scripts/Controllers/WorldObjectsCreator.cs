/*
 * Applies changes to the world objects. Removal drops a world item or a resource spawner from
 * WorldObjectsPool by its GlobalId. Creation turns multiplayer JSON messages into scene objects.
 * Each WorldItemCreateCommand becomes a WorldItem prefab instance with its type and amount. Each
 * ResourceSpawnerCreateCommand loads the prefab it names and sets up its spawner with the game
 * manager, then the amount.
 */
using Assets.Scripts.Controllers.CraftResources;
using Assets.Scripts.Controllers.World;
using Assets.Scripts.Models.MultiplayerWorld;
using Assets.Scripts.Multiplayer.JsonMessages;
using Assets.Scripts.Multiplayer.JsonMessages.InternalData;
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
            // Destroy takes effect at the end of the frame, so the object stays in the scene until
            // then, though it is out of the pool.
            Object.Destroy(worldItem.gameObject);
        }

        public void RemoveResourceSpawner(CraftResourceSpawner spawner)
        {
            // Only the pool entry goes; the spawner's game object stays in the scene.
            WorldObjectsPool.ResourceSpawnersPool.Remove(spawner.GlobalId);
        }

        public void CreateWorldItems(JM_CreateWorldItem message)
        {
            GameObject prefab = Resources.Load<GameObject>("Prefabs/World/WorldItem");
            foreach (WorldItemCreateCommand command in message.WorldItems)
            {
                // Items are placed unrotated at the sent position; the prefab is loaded once for
                // the whole message.
                GameObject obj = (GameObject)Object.Instantiate(prefab, new Vector3(command.PosX, command.PosY, command.PosZ), Quaternion.identity);
                WorldItem worldItem = obj.GetComponent<WorldItem>();
                worldItem.ItemType = command.ItemType;
                worldItem.Amount = command.Amount;
            }
        }

        public void CreateResourceSpawners(JM_CreateResourceSpawner message)
        {
            foreach (ResourceSpawnerCreateCommand command in message.ResourceSpawners)
            {
                // Each command names its own prefab, so the loading happens per command.
                GameObject obj = (GameObject)Object.Instantiate(Resources.Load<GameObject>(command.PrefabName),
                    new Vector3(command.PosX, command.PosY, command.PosZ), Quaternion.identity);
                CraftResourceSpawner spawner = obj.GetComponent<CraftResourceSpawner>();
                spawner.Init(_gameManager);
                spawner.Amount = command.Amount;
            }
        }
    }
}
