/*
 * Defines the storage box as a stackable common item that goes on the ground through a placement
 * template and a placed prefab.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Common
{
    /// <summary>
    /// A storage box placed on the ground.
    /// </summary>
    public class InventoryBoxItem : ItemBase
    {
        public InventoryBoxItem()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Inventory Box";
            LocalizedName = "item-inventory_box";
            LocalizedType = "item_type-other";
            Description = "item_type-other_descr";
            IconSprite = "Item_InventoryBox";
            Prefab = "Prefabs/Items/InventoryBox";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/InventoryBoxTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/InventoryBox";
            CraftTime = 10;
            Recipe = new Dictionary<ItemBase, int>();
            // Takes six WoodPlankItem rather than raw wood, so planks must be on hand rather than
            // logs; craft time is 10, as for the fence.
            Recipe[new WoodPlankItem()] = 6;
        }
    }
}
