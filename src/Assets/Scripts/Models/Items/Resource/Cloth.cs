/*
 * Defines Cloth as a stackable resource item. Its constructor only assigns inherited item fields,
 * including a craft time of 5, and sets no recipe.
 */
using UnityEngine;
using Assets.Scripts.Models.Items;

namespace Assets.Scripts.Models.Items.Resource
{
    public class Cloth : ItemBase
    {
        public Cloth()
        {
            Category = ItemCategory.Resource;
            IsStackable = true;
            Name = "Cloth";
            LocalizedName = "item-cloth";
			LocalizedType = "item_type-other";
            Description = "item_type-other_descr";
            IconSprite = "Item_Cloth";
            CraftTime = 5;
        }
    }
}
