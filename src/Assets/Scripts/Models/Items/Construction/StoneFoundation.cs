/*
 * Defines the stone foundation as a Foundation construction filling a build square, made from 30
 * stone in craft time 30.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.MapConstructions;
using UnityEngine;

namespace Assets.Scripts.Models.Items.Construction
{
    public class StoneFoundation : ConstructionItem
    {
        public StoneFoundation()
        {
            Name = "Stone Foundation";
            LocalizedName = "item-stone_foundation";
            IconSprite = "Item_StoneFoundation";
            Prefab = "Prefabs/Items/StoneFoundation";
            // A stone foundation has the shape of a wood one.
            ConstructionPrefab = "Prefabs/Constructions/WoodFoundation";
            // Only the template prefab has a stone-specific path; the construction prefab is
            // shared with WoodFoundation.
            ConstructionPrefabTemplate = "Prefabs/Constructions/StoneFoundationTemplate";
            ConstructionType = ConstructionObjectType.Foundation;
            // One slot at (2,0,2), the centre of the 4-unit square rather than an edge.
            PositionsInBuildSquare = new List<Vector3> { new Vector3(2, 0, 2) };
            CraftTime = 30;
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new StoneResource()] = 30;
        }
    }
}
