/*
 * Defines a wood wall with a door, placed as a Wall construction plus the Door prefab that the
 * stone door wall also uses.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.MapConstructions;
using UnityEngine;

namespace Assets.Scripts.Models.Items.Construction
{
    public class WoodWallDoor : ConstructionItem
    {
        public WoodWallDoor()
        {
            Name = "Wood Wall Door";
            LocalizedName = "item-wood_wall_door";
            IconSprite = "Item_WoodWallDoor";
            Prefab = "Prefabs/Items/WoodWallDoor";
            ConstructionPrefab = "Prefabs/Constructions/WoodWallDoor";
            ConstructionPrefabTemplate = "Prefabs/Constructions/WoodWallDoorTemplate";
            AdditionalItemPrefab = "Prefabs/Constructions/Door";
            ConstructionType = ConstructionObjectType.Wall;
            // Same four edge-midpoint slots as the plain wood wall.
            PositionsInBuildSquare = new List<Vector3>
            {
                new Vector3(0, 0, 2), new Vector3(4, 0, 2), new Vector3(2, 0, 0), new Vector3(2, 0, 4)
            };
            CraftTime = 15;
            ShopPrice = 40;
            Recipe = new Dictionary<ItemBase, int>();
            // The plain wall's 6 planks plus 1 metal fragment, with the price raised from 30 to
            // 40; craft time stays at 15.
            Recipe[new WoodPlankItem()] = 6;
            Recipe[new MetalFragment()] = 1;
        }
    }
}
