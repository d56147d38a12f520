/*
 * Defines GunPowder as a stackable resource that has its own recipe, so it is both crafted from
 * Sulfur and used as an ingredient, as in Ammo45ACP.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Models.Items.Resource
{
    public class GunPowder : ItemBase
    {
        public GunPowder()
        {
            Category = ItemCategory.Resource;
            IsStackable = true;
            Name = "GunPowder";
			LocalizedName = "item-gunpowder";
			LocalizedType = "item_type-resource";
			Description = "item_type-resource_descr";
            IconSprite = "Item_Gunpowder";
            // The indexer adds the new Sulfur key, so one GunPowder takes 4 Sulfur.
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new Sulfur()] = 4;
        }

    }
}
