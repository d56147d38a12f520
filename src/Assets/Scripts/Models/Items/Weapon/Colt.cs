/*
 * Defines the Colt weapon. It has a world prefab and an in-hand prefab, deals 100 damage (the
 * highest in this document) with an attack time of 1.4, and takes 20 to craft.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Weapon
{
    public class Colt : ItemBase
    {
        public Colt()
            : base()
        {
            Category = ItemCategory.Weapon;
            Name = "Colt";
            LocalizedName = "colt";
            LocalizedType = "item_type-weapon";
            Description = "item_type-weapon_descr";
            IconSprite = "icon_colt";
            Prefab = "Prefabs/Items/Colt";
            InHandPrefab = "Prefabs/Items/ColtInHand";
            CraftTime = 20;
            DamagePoints = 100;
            AttackTime = 1.4f;
            // Takes 10 Cloth and 40 Wood.
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new Cloth()] = 10;
            Recipe[new WoodResource()] = 40;
        }
    }
}
