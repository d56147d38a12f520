/*
 * Defines the bandage as a stackable common consumable with a health effect of 2. Its constructor
 * sets localization keys, icon and prefab paths, and a recipe costing two cloth.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;
using UnityEngine;

namespace Assets.Scripts.Models.Items.Common
{
    public class Bandage : ConsumableItem
    {
        public Bandage()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Bandage";
            LocalizedName = "item-bandage";
            LocalizedType = "item_type-other";
            Description = "item_type-other_descr";
            IconSprite = "Item_Bandage";
            Prefab = "Prefabs/Items/Bandage";
            CraftTime = 2;
            Recipe = new Dictionary<ItemBase, int>();
            // The key is a fresh Cloth instance, so a lookup with another Cloth only finds it if
            // ItemBase overrides equality.
            Recipe[new Cloth()] = 2;
            HealthEffect = 2;
        }
    }
}
