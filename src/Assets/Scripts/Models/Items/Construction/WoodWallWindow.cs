/*
 * Defines a wood wall with a window, placed as a Wall construction plus the Window prefab shared
 * with the glass window wall.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.MapConstructions;
using UnityEngine;

namespace Assets.Scripts.Models.Items.Construction
{
    public class WoodWallWindow : ConstructionItem
    {
        public WoodWallWindow()
        {
            Name = "Wood Wall Window";
            LocalizedName = "item-wood_wall_window";
            IconSprite = "Item_WoodWallWindow";
            Prefab = "Prefabs/Items/WoodWallWindow";
            ConstructionPrefab = "Prefabs/Constructions/WoodWallWindow";
            ConstructionPrefabTemplate = "Prefabs/Constructions/WoodWallWindowTemplate";
            AdditionalItemPrefab = "Prefabs/Constructions/Window";
            ConstructionType = ConstructionObjectType.Wall;
            // Same four edge-midpoint slots as the other walls.
            PositionsInBuildSquare = new List<Vector3>
            {
                new Vector3(0, 0, 2), new Vector3(4, 0, 2), new Vector3(2, 0, 0), new Vector3(2, 0, 4)
            };
            CraftTime = 15;
            ShopPrice = 40;
            Recipe = new Dictionary<ItemBase, int>();
            // 5 planks and 2 glass, against the glass window wall's 4 and 4; it is also faster to
            // craft (15 vs 20) and priced at 40.
            Recipe[new WoodPlankItem()] = 5;
            Recipe[new GlassFragment()] = 2;
        }
    }
}
