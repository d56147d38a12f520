/*
 * Turns a list of scene objects into one multiplayer message object, chosen by the message name.
 * Each case casts data to the list type it expects and copies the fields each command needs,
 * reading positions from each object's transform at the time of the call. It then returns the
 * filled message. A name matching no case returns null.
 */
using System.Collections.Generic;
using Assets.Scripts.Controllers.CraftResources;
using Assets.Scripts.Controllers.World;
using Assets.Scripts.Models.MapConstructions;
using Assets.Scripts.Multiplayer.JsonMessages;
using Assets.Scripts.Multiplayer.JsonMessages.InternalData;
using UnityEngine;

namespace Assets.Scripts.Models
{
    /// <summary>
    /// Builds the JM_ message of a name from the list it is given.
    /// </summary>
    public class JsonMessageFactory
    {
        /// <summary>
        /// data must be the List type that the case casts to; any other type throws
        /// InvalidCastException, and null passes the cast but throws once foreach starts. An empty
        /// list gives a message with no commands.
        /// </summary>
        public object BuildMessage(string messageName, object data)
        {
            switch (messageName)
            {
                case "JM_CreateWorldItem":
                    JM_CreateWorldItem items = new JM_CreateWorldItem();
                    // One command per item, in list order: two WorldItems give two entries, with
                    // the first item's position in the first entry.
                    foreach (WorldItem worldItem in (List<WorldItem>)data)
                    {
                        Vector3 pos = worldItem.transform.position;
                        items.WorldItems.Add(new WorldItemCreateCommand { ItemType = worldItem.ItemType, Amount = worldItem.Amount,
                            PosX = pos.x, PosY = pos.y, PosZ = pos.z });
                    }
                    return items;
                case "JM_CreateResourceSpawner":
                    JM_CreateResourceSpawner spawners = new JM_CreateResourceSpawner();
                    foreach (CraftResourceSpawner spawner in (List<CraftResourceSpawner>)data)
                    {
                        Vector3 pos = spawner.transform.position;
                        spawners.ResourceSpawners.Add(new ResourceSpawnerCreateCommand { PrefabName = spawner.PrefabName, Amount = spawner.Amount,
                            PosX = pos.x, PosY = pos.y, PosZ = pos.z });
                    }
                    return spawners;
                case "JM_CreateConstructions":
                    JM_CreateConstructions constructions = new JM_CreateConstructions();
                    // Squares supply their grid PosX and PosZ and their Height rather than a
                    // transform, plus the StagesList of part names for each stage.
                    foreach (ConstructionSquare square in (List<ConstructionSquare>)data)
                    {
                        constructions.Constructions.Add(new ConstructionSquareCreateCommand { PosX = square.PosX, PosZ = square.PosZ,
                            Height = square.Height, StagesList = square.StagesList });
                    }
                    return constructions;
            }
            return null;
        }
    }
}
