/*
 * Defines the fence as a stackable common item that goes on the ground through a placement
 * template and a placed prefab.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Common
{
    /// <summary>
    /// A wooden fence section placed on the ground.
    /// </summary>
    public class FenceItem : ItemBase
    {
        public FenceItem()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Fence";
            LocalizedName = "item-fence";
            LocalizedType = "item_type-other";
            Description = "item_type-other_descr";
            IconSprite = "Item_Fence";
            Prefab = "Prefabs/Items/Fence";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/FenceTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/Fence";
            CraftTime = 10;
            Recipe = new Dictionary<ItemBase, int>();
            // Raw wood is its only ingredient, 10 of it; the storage box and dinner desk also need
            // one ingredient, but they take planks.
            Recipe[new WoodResource()] = 10;
        }
    }
}
