/*
 * Registers world items and resource spawners in two static dictionaries keyed by integer id, and
 * destroys them all in ClearWorld. An object with a negative id gets the next value of one shared
 * counter, so counter ids never repeat across either pool. An object that arrives with its own
 * non-negative id overwrites whatever is stored under that id.
 */
using System.Collections.Generic;
using Assets.Scripts.Controllers.CraftResources;
using Assets.Scripts.Controllers.World;
using UnityEngine;

namespace Assets.Scripts.Models.MultiplayerWorld
{
    /// <summary>
    /// The world items and resource nodes of the map, keyed by their global id.
    /// </summary>
    public static class WorldObjectsPool
    {
        /// <summary>
        /// Counter for fresh ids, starting at 0. ClearWorld does not reset it, so ids keep counting
        /// up after a clear.
        /// </summary>
        private static int _nextId;
        public static Dictionary<int, WorldItem> WorldItemsPool = new Dictionary<int, WorldItem>();
        public static Dictionary<int, CraftResourceSpawner> ResourceSpawnersPool = new Dictionary<int, CraftResourceSpawner>();

        public static void AddWorldItem(WorldItem worldItem)
        {
            if (worldItem.GlobalId < 0)
            {
                worldItem.GlobalId = _nextId++;
            }
            WorldItemsPool[worldItem.GlobalId] = worldItem;
        }

        public static void AddResourceSpawner(CraftResourceSpawner spawner)
        {
            if (spawner.GlobalId < 0)
            {
                spawner.GlobalId = _nextId++;
            }
            ResourceSpawnersPool[spawner.GlobalId] = spawner;
        }

        public static void ClearWorld()
        {
            foreach (WorldItem worldItem in WorldItemsPool.Values)
            {
                Object.Destroy(worldItem.gameObject);
            }
            foreach (CraftResourceSpawner spawner in ResourceSpawnersPool.Values)
            {
                spawner.DestroyObject();
            }
            WorldItemsPool.Clear();
            ResourceSpawnersPool.Clear();
        }
    }
}
