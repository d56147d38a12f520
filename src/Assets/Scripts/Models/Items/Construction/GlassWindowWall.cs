/*
 * Defines a wall piece holding a glass window, placed as a Wall construction with the shared
 * Window prefab as an extra part.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.MapConstructions;
using UnityEngine;

namespace Assets.Scripts.Models.Items.Construction
{
    public class GlassWindowWall : ConstructionItem
    {
        public GlassWindowWall()
        {
            Name = "Glass Window Wall";
            LocalizedName = "item-glass_window_wall";
            IconSprite = "Item_GlassWindowWall";
            Prefab = "Prefabs/Items/GlassWindowWall";
            ConstructionPrefab = "Prefabs/Constructions/GlassWindowWall";
            ConstructionPrefabTemplate = "Prefabs/Constructions/GlassWindowWallTemplate";
            AdditionalItemPrefab = "Prefabs/Constructions/Window";
            ConstructionType = ConstructionObjectType.Wall;
            // The four slots are the midpoints of the 4-unit square's edges: x=0 and x=4 at z=2,
            // and z=0 and z=4 at x=2, so the wall can go on any side.
            PositionsInBuildSquare = new List<Vector3>
            {
                new Vector3(0, 0, 2), new Vector3(4, 0, 2), new Vector3(2, 0, 0), new Vector3(2, 0, 4)
            };
            CraftTime = 20;
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new WoodPlankItem()] = 4;
            Recipe[new GlassFragment()] = 4;
        }
    }
}
