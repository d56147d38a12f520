/*
 * Defines the camp fire as a stackable common item with a carried prefab, a ground placement
 * template and a placed prefab, crafted in time 5.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Common
{
    /// <summary>
    /// Placed on the ground it becomes a campfire that burns wood and cooks raw meat.
    /// </summary>
    public class CampFireItem : ItemBase
    {
        public CampFireItem()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Camp Fire";
            LocalizedName = "item-camp_fire";
            LocalizedType = "item_type-other";
            Description = "item_type-other_descr";
            IconSprite = "Item_CampFire";
            Prefab = "Prefabs/Items/CampFire";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/CampFireTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/CampFire";
            CraftTime = 5;
            // Each key is a fresh item instance mapped to the amount needed: 5 wood and 3 stone
            // here.
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new WoodResource()] = 5;
            Recipe[new StoneResource()] = 3;
        }
    }
}
