/*
 * Defines the plain wood wall as a Wall construction with its own construction and template
 * prefabs.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.MapConstructions;
using UnityEngine;

namespace Assets.Scripts.Models.Items.Construction
{
    public class WoodWall : ConstructionItem
    {
        public WoodWall()
        {
            Name = "Wood Wall";
            LocalizedName = "item-wood_wall";
            IconSprite = "Item_WoodWall";
            Prefab = "Prefabs/Items/WoodWall";
            ConstructionPrefab = "Prefabs/Constructions/WoodWall";
            ConstructionPrefabTemplate = "Prefabs/Constructions/WoodWallTemplate";
            ConstructionType = ConstructionObjectType.Wall;
            // Four edge midpoints: x=0 or 4 at z=2, and z=0 or 4 at x=2.
            PositionsInBuildSquare = new List<Vector3>
            {
                new Vector3(0, 0, 2), new Vector3(4, 0, 2), new Vector3(2, 0, 0), new Vector3(2, 0, 4)
            };
            CraftTime = 15;
            ShopPrice = 30;
            Recipe = new Dictionary<ItemBase, int>();
            // Six planks at price 30; the door and window variants cost 40 and add metal or glass.
            Recipe[new WoodPlankItem()] = 6;
        }
    }
}
