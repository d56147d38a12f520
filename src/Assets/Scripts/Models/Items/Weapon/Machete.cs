/*
 * Defines the Machete weapon. It deals 40 damage, has a durability of 160 and takes 30 to craft.
 * It is not flagged as a mining item.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Weapon
{
    public class Machete : ItemBase
    {
		public Machete(int currentDurability = -1)
            : base()
        {
            Category = ItemCategory.Weapon;
			Name = "Machete";
			LocalizedName = "machete";
			LocalizedType = "item_type-weapon";
			Description = "item_type-weapon_descr";
			IconSprite = "machete";     
            CraftTime = 30;
            Prefab = "Prefabs/Items/Machete";
            InHandPrefab = "Prefabs/Items/MacheteInHand";
            DamagePoints = 40;
            AttackTime = 1.4f;
            Durability = 160;
			// -1 selects full durability (160). Any other argument, including 0 or one above 160,
			// becomes the current durability unchanged.
			CurrentDurability = currentDurability == -1 ? Durability : currentDurability;
            Recipe = new Dictionary<ItemBase, int>();
            // At 25 MetalFragment, this is the most metal-heavy recipe in this document.
            Recipe[new MetalFragment()] = 25;
            Recipe[new WoodResource()] = 5;
        }
    }
}
