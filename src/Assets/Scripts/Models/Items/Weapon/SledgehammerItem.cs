/*
 * Defines the Sledgehammer, a mining weapon that deals 50 damage and has a durability of 200, the
 * highest here. It takes 40 to craft.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Weapon
{
    public class SledgehammerItem : ItemBase
    {
		public SledgehammerItem( int currentDurability = -1)
            : base()
        {
            Category = ItemCategory.Weapon;
            MiningItem = true;
			Name = "Sledgehammer";
			LocalizedName = "item-sledgehammer";
			LocalizedType = "item_type-weapon";
			Description = "item_type-weapon_descr";
			IconSprite = "Item_Sledgehammer";  
            Prefab = "Prefabs/Items/Sledgehammer";
            InHandPrefab = "Prefabs/Items/SledgehammerInHand";
            CraftTime = 40;
			DamagePoints = 50;
            AttackTime = 1.4f;
            Durability = 200;
			// Reads the 200 just assigned. SledgehammerItem() starts at 200, and
			// SledgehammerItem(75) starts at 75.
			CurrentDurability = currentDurability == -1 ? Durability : currentDurability;
			// Takes 22 MetalFragment and 25 Wood.
			Recipe = new Dictionary<ItemBase, int>();
			Recipe[new MetalFragment()] = 22;
			Recipe[new WoodResource()] = 25;
        }
    }
}
