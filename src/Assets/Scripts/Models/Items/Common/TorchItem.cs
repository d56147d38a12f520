/*
 * Defines the torch as a stackable common item that goes on the ground through a placement
 * template and a placed prefab; at 3 it crafts fastest of the items here.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Common
{
    /// <summary>
    /// A torch placed on the ground.
    /// </summary>
    public class TorchItem : ItemBase
    {
        public TorchItem()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Torch";
            LocalizedName = "item-torch";
            LocalizedType = "item_type-other";
            Description = "item_type-other_descr";
            IconSprite = "Item_Torch";
            Prefab = "Prefabs/Items/Torch";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/TorchTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/Torch";
            CraftTime = 3;
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new WoodResource()] = 2;
            // One cloth alongside two wood; the bed is the other item here that needs cloth.
            Recipe[new Cloth()] = 1;
        }
    }
}
