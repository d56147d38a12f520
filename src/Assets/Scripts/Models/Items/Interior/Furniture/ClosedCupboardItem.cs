/*
 * Defines the closed cupboard as a stackable furniture item placed through a ground template and a
 * placed prefab; its Name is "CupboardClosed".
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior.Furniture
{
    public class ClosedCupboardItem : ItemBase
    {
        public ClosedCupboardItem()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "CupboardClosed";
            LocalizedName = "item-cupboard_closed";
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            IconSprite = "Item_ClosedCupboard";
            Prefab = "Prefabs/Items/ClosedCupboard";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/ClosedCupboardTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/ClosedCupboard";
            CraftTime = 30;
            Recipe = new Dictionary<ItemBase, int>();
            // 10 planks and 2 metal fragments in craft time 30; the office desk takes the same
            // metal with 8 planks.
            Recipe[new WoodPlankItem()] = 10;
            Recipe[new MetalFragment()] = 2;
        }
    }
}
