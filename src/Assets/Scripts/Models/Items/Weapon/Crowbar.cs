/*
 * Defines the Crowbar, a mining weapon that deals 30 damage and has a durability of 120. An
 * optional argument restores a partly used crowbar.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Weapon
{
    public class Crowbar : ItemBase
    {
		/// <summary>
		/// Passing -1, the default, means a new tool; any other value is used as given, with no
		/// range check.
		/// </summary>
		public Crowbar( int currentDurability = -1)
            : base()
        {
            Category = ItemCategory.Weapon;
            MiningItem = true;
			Name = "Crowbar";
			LocalizedName = "item-crowbar";
			LocalizedType = "item_type-weapon";
			Description = "item_type-weapon_descr";
			IconSprite = "Item_Crowbar";
			Prefab = "Prefabs/Items/Crowbar";
            InHandPrefab = "Prefabs/Items/CrowbarInHand";
            CraftTime = 20;
			DamagePoints = 30;
            AttackTime = 1.4f;
            Durability = 120;
			// Durability must be set first because this line reads it. Crowbar() gives 120, while
			// Crowbar(45) gives 45.
			CurrentDurability = currentDurability == -1 ? Durability : currentDurability;
			Recipe = new Dictionary<ItemBase, int>();
			Recipe[new MetalFragment()] = 10;
			Recipe[new WoodResource()] = 20;
        }
    }
}
