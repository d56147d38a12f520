/*
 * Defines the furnace as a stackable common item with a carried prefab, a ground placement
 * template and a placed prefab.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Common
{
    /// <summary>
    /// Placed on the ground it becomes a furnace for ore.
    /// </summary>
    public class FurnaceItem : ItemBase
    {
        public FurnaceItem()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Furnace";
            LocalizedName = "item-furnace";
            LocalizedType = "item_type-other";
            Description = "item_type-other_descr";
            IconSprite = "Item_Furnace";
            Prefab = "Prefabs/Items/Furnace";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/FurnaceTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/Furnace";
            // CraftTime 20 sits between the camp fire's 5 and the well's 30.
            CraftTime = 20;
            Recipe = new Dictionary<ItemBase, int>();
            // Stone dominates, 20 against 10 wood, the reverse of the camp fire's mix.
            Recipe[new StoneResource()] = 20;
            Recipe[new WoodResource()] = 10;
        }
    }
}
