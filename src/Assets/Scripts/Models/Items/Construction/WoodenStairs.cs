/*
 * Defines the wooden stairs as a Stairs construction taking the centre slot of a build square,
 * made from 8 planks in craft time 20.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.MapConstructions;
using UnityEngine;

namespace Assets.Scripts.Models.Items.Construction
{
    public class WoodenStairs : ConstructionItem
    {
        public WoodenStairs()
        {
            Name = "Wooden Stairs";
            LocalizedName = "item-wooden_stairs";
            IconSprite = "Item_WoodenStairs";
            Prefab = "Prefabs/Items/WoodenStairs";
            ConstructionPrefab = "Prefabs/Constructions/WoodenStairs";
            ConstructionPrefabTemplate = "Prefabs/Constructions/WoodenStairsTemplate";
            ConstructionType = ConstructionObjectType.Stairs;
            // (2,0,2) is the square's middle, as for the foundations and the ceiling.
            PositionsInBuildSquare = new List<Vector3> { new Vector3(2, 0, 2) };
            CraftTime = 20;
            Recipe = new Dictionary<ItemBase, int>();
            // No ShopPrice is set, unlike the wood foundation, walls and ceiling.
            Recipe[new WoodPlankItem()] = 8;
        }
    }
}
