/*
 * Defines a stone wall with a door, placed as a Wall construction plus the Door prefab that the
 * wood door wall also uses.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.MapConstructions;
using UnityEngine;

namespace Assets.Scripts.Models.Items.Construction
{
    public class StoneWallDoor : ConstructionItem
    {
        public StoneWallDoor()
        {
            Name = "Stone Wall Door";
            LocalizedName = "item-stone_wall_door";
            IconSprite = "Item_StoneWallDoor";
            Prefab = "Prefabs/Items/StoneWallDoor";
            ConstructionPrefab = "Prefabs/Constructions/StoneWallDoor";
            ConstructionPrefabTemplate = "Prefabs/Constructions/StoneWallDoorTemplate";
            AdditionalItemPrefab = "Prefabs/Constructions/Door";
            ConstructionType = ConstructionObjectType.Wall;
            // Uses the same four edge-midpoint slots as the plain stone wall.
            PositionsInBuildSquare = new List<Vector3>
            {
                new Vector3(0, 0, 2), new Vector3(4, 0, 2), new Vector3(2, 0, 0), new Vector3(2, 0, 4)
            };
            CraftTime = 25;
            Recipe = new Dictionary<ItemBase, int>();
            // 15 stone, 5 fewer than the plain stone wall, plus 2 planks and 1 metal fragment;
            // craft time stays at 25.
            Recipe[new StoneResource()] = 15;
            Recipe[new WoodPlankItem()] = 2;
            Recipe[new MetalFragment()] = 1;
        }
    }
}
