/*
 * Defines the wood ceiling as a Ceiling construction made from 6 planks in craft time 15.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.MapConstructions;
using UnityEngine;

namespace Assets.Scripts.Models.Items.Construction
{
    public class WoodCeiling : ConstructionItem
    {
        public WoodCeiling()
        {
            Name = "Wood Ceiling";
            LocalizedName = "item-wood_ceiling";
            IconSprite = "Item_WoodCeiling";
            Prefab = "Prefabs/Items/WoodCeiling";
            ConstructionPrefab = "Prefabs/Constructions/WoodCeiling";
            ConstructionPrefabTemplate = "Prefabs/Constructions/WoodCeilingTemplate";
            ConstructionType = ConstructionObjectType.Ceiling;
            // Same centre slot (2,0,2) as the foundations and stairs; ConstructionType, not the
            // slot, sets it apart from them.
            PositionsInBuildSquare = new List<Vector3> { new Vector3(2, 0, 2) };
            CraftTime = 15;
            // ShopPrice 30, as for the wood wall; none of the stone pieces set a price.
            ShopPrice = 30;
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new WoodPlankItem()] = 6;
        }
    }
}
