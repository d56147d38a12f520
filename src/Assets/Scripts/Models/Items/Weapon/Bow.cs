/*
 * Defines the Bow weapon. It has a world prefab and an in-hand prefab, deals 60 damage with an
 * attack time of 1.4, and takes 20 to craft.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Weapon
{
    public class Bow : ItemBase
    {
        public Bow()
            : base()
        {
            Category = ItemCategory.Weapon;
            Name = "Bow";
            LocalizedName = "bow";
			LocalizedType = "item_type-weapon";
			Description = "item_type-weapon_descr";
            IconSprite = "bow_icon";
            Prefab = "Prefabs/Items/Bow";
            InHandPrefab = "Prefabs/Items/BowInHand";
            CraftTime = 20;
            DamagePoints = 60;
            AttackTime = 1.4f;
            // Takes 10 Cloth and 40 Wood. Unlike the stackable Arrow, the Bow does not set
            // IsStackable.
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new Cloth()] = 10;
            Recipe[new WoodResource()] = 40;
        }
    }
}
