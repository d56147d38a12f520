/*
 * Defines MetalFragment as a stackable resource with no recipe. MetalOre lists it in its
 * CookingResult, and several weapon recipes ask for it.
 */
using UnityEngine;

namespace Assets.Scripts.Models.Items.Resource
{
    public class MetalFragment : ItemBase
    {
        public MetalFragment()
        {
            Category = ItemCategory.Resource;
            IsStackable = true;
            Name = "MetalFragment";
            LocalizedName = "item-metal_fragment";
			LocalizedType = "item_type-resource";
			Description = "item_type-resource_descr";
            IconSprite = "Item_Metal_Fragment";
        }
    }
}
