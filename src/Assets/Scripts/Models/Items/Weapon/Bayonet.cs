/*
 * Defines the Bayonet weapon, which is flagged as a mining item. It deals 10 damage, has a
 * resource factor of 0.3 and a shop price of 80, and takes 25 to craft.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Weapon
{
    public class Bayonet : ItemBase
    {
        public Bayonet()
            : base()
        {
            Category = ItemCategory.Weapon;
            MiningItem = true;
            Name = "Bayonet";
            LocalizedName = "bayonet";
			LocalizedType = "item_type-weapon";
			Description = "item_type-weapon_descr";
			IconSprite = "bayonet";
            Prefab = "Prefabs/Items/Bayonet";
            InHandPrefab = "Prefabs/Items/BayonetInHand";
			CraftTime = 25;
            DamagePoints = 10;
            AttackTime = 1.4f;
			// Bayonet and SmallStoneHatchet are the only items in this document that set
			// GetResourceFactor; here it is 0.3.
			GetResourceFactor = 0.3f;
			ShopPrice = 80;
			// Takes 10 MetalFragment and 20 Wood.
			Recipe = new Dictionary<ItemBase, int>();
			Recipe[new MetalFragment()] = 10;
			Recipe[new WoodResource()] = 20;
        }
    }
}
