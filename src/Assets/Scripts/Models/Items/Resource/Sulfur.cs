/*
 * Defines Sulfur as a stackable resource with no recipe. SulfurOre lists it in its CookingResult,
 * and GunPowder asks for 4.
 */
using UnityEngine;

namespace Assets.Scripts.Models.Items.Resource
{
    public class Sulfur : ItemBase
    {
        public Sulfur()
        {
            Category = ItemCategory.Resource;
            IsStackable = true;
            Name = "Sulfur";
            LocalizedName = "item-sulfur";
			LocalizedType = "item_type-resource";
			Description = "item_type-resource_descr";
            IconSprite = "Item_Sulfur";
        }

    }
}
