/*
 * Defines the stone wall as a Wall construction with its own construction and template prefabs,
 * crafted in time 25.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.MapConstructions;
using UnityEngine;

namespace Assets.Scripts.Models.Items.Construction
{
    public class StoneWall : ConstructionItem
    {
        public StoneWall()
        {
            Name = "Stone Wall";
            LocalizedName = "item-stone_wall";
            IconSprite = "Item_StoneWall";
            Prefab = "Prefabs/Items/StoneWall";
            ConstructionPrefab = "Prefabs/Constructions/StoneWall";
            ConstructionPrefabTemplate = "Prefabs/Constructions/StoneWallTemplate";
            ConstructionType = ConstructionObjectType.Wall;
            // Same four edge midpoints as every wall here: (0,0,2), (4,0,2), (2,0,0) and (2,0,4).
            PositionsInBuildSquare = new List<Vector3>
            {
                new Vector3(0, 0, 2), new Vector3(4, 0, 2), new Vector3(2, 0, 0), new Vector3(2, 0, 4)
            };
            CraftTime = 25;
            Recipe = new Dictionary<ItemBase, int>();
            // Stone alone, 20 of it; the stone door wall swaps 5 of those for planks and metal.
            Recipe[new StoneResource()] = 20;
        }
    }
}
