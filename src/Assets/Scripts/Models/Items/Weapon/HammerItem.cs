/*
 * Defines the Hammer weapon, which deals 20 damage and has a durability of 100. Its current
 * durability defaults to full unless the caller passes a value.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Weapon
{
    public class HammerItem : ItemBase
    {
		public HammerItem( int currentDurability = -1)
            : base()
        {
            Category = ItemCategory.Weapon;
			Name = "Hammer";
			LocalizedName = "item-hammer";
			LocalizedType = "item_type-weapon";
			Description = "item_type-weapon_descr";
			IconSprite = "Item_Hammer";     
			Prefab = "Prefabs/Items/Hammer";
            InHandPrefab = "Prefabs/Items/HammerInHand";
			CraftTime = 25;
			DamagePoints = 20;
            AttackTime = 1.4f;
            Durability = 100;
			// Reads the Durability assigned just above. HammerItem() gives 100, HammerItem(30)
			// gives 30, and any value other than -1 passes through unchecked.
			CurrentDurability = currentDurability == -1 ? Durability : currentDurability;
			// Takes 5 MetalFragment and 10 Wood.
			Recipe = new Dictionary<ItemBase, int>();
			Recipe[new MetalFragment()] = 5;
			Recipe[new WoodResource()] = 10;
        }
    }
}
