/*
 * Defines the Metal Hatchet, a mining weapon that deals 30 damage and has a durability of 120. Its
 * current durability can be restored through the constructor argument.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Weapon
{
    public class MetalHatchetItem : ItemBase
    {
		public MetalHatchetItem( int currentDurability = -1)
            : base()
        {
            Category = ItemCategory.Weapon;
            MiningItem = true;
            Name = "Metal Hatchet";
            LocalizedName = "item-metal_hatchet";
			LocalizedType = "item_type-weapon";
			Description = "item_type-weapon_descr";
			IconSprite = "Item_Metal_Hatchet";
            Prefab = "Prefabs/Items/MetalHatchet";
            InHandPrefab = "Prefabs/Items/MetalHatchetInHand";
            CraftTime = 25;
			DamagePoints = 30;
            AttackTime = 1.4f;
            Durability = 120;
			// Depends on Durability already being 120. The default -1 yields 120, and any other
			// argument, such as 0 or 500, is stored as given.
			CurrentDurability = currentDurability == -1 ? Durability : currentDurability;
			// Takes 10 MetalFragment and 20 Wood, the same as the Crowbar.
			Recipe = new Dictionary<ItemBase, int>();
			Recipe[new MetalFragment()] = 10;
			Recipe[new WoodResource()] = 20;
        }
    }
}
