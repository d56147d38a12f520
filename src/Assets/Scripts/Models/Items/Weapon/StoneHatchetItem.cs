/*
 * Defines the Stone Hatchet, a mining weapon that deals 20 damage and has a durability of 70. It
 * is crafted only from stone and wood, with no metal.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Weapon
{
    public class StoneHatchetItem : ItemBase
    {
		public StoneHatchetItem( int currentDurability = -1)
            : base()
        {
            Category = ItemCategory.Weapon;
            MiningItem = true;
            Name = "Stone Hatchet";
            LocalizedName = "item-stone_hatchet";
			LocalizedType = "item_type-weapon";
			Description = "item_type-weapon_descr";
			IconSprite = "Item_Stone_Hachet";
            CraftTime = 20;
			Durability = 70;
			// Durability is assigned on the line above because this line reads it. The default -1
			// gives 70, and an explicit 10 gives 10.
			CurrentDurability = currentDurability == -1 ? Durability : currentDurability;
            Prefab = "Prefabs/Items/StoneHatchet";
            InHandPrefab = "Prefabs/Items/StoneHatchetInHand";
            DamagePoints = 20;
            AttackTime = 1.4f;
			// Takes 6 Stone and 14 Wood.
			Recipe = new Dictionary<ItemBase, int>();
			Recipe[new StoneResource()] = 6;
			Recipe[new WoodResource()] = 14;
        }
    }
}
