/*
 * Defines the well as a stackable common item with a carried prefab, a ground placement template
 * and a placed prefab.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Common
{
    /// <summary>
    /// A well placed on the ground.
    /// </summary>
    public class Well : ItemBase
    {
        public Well()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Well";
            LocalizedName = "item-well";
            LocalizedType = "item_type-other";
            Description = "item_type-other_descr";
            IconSprite = "Item_Well";
            Prefab = "Prefabs/Items/Well";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/WellTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/Well";
            // Craft time 30 ties for the longest shown, and its 30 stone matches the stone
            // foundation's, the most stone any recipe asks.
            CraftTime = 30;
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new StoneResource()] = 30;
            Recipe[new WoodResource()] = 10;
        }
    }
}
