/*
 * Defines the wood foundation as a Foundation construction filling a build square, with the
 * construction prefab that the stone foundation reuses.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.MapConstructions;
using UnityEngine;

namespace Assets.Scripts.Models.Items.Construction
{
    public class WoodFoundation : ConstructionItem
    {
        public WoodFoundation()
        {
            Name = "Wood Foundation";
            LocalizedName = "item-wood_foundation";
            IconSprite = "Item_WoodFoundation";
            Prefab = "Prefabs/Items/WoodFoundation";
            ConstructionPrefab = "Prefabs/Constructions/WoodFoundation";
            ConstructionPrefabTemplate = "Prefabs/Constructions/WoodFoundationTemplate";
            ConstructionType = ConstructionObjectType.Foundation;
            // A single slot at (2,0,2), the centre of the 4-unit square.
            PositionsInBuildSquare = new List<Vector3> { new Vector3(2, 0, 2) };
            CraftTime = 20;
            // Price 40 for 10 planks, above the ceiling and wall at 30 for 6 planks.
            ShopPrice = 40;
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new WoodPlankItem()] = 10;
        }
    }
}
