/*
 * Defines stackable .45 ammunition as an EquipmentItem. It deals 80 damage with an attack time of
 * 1.4 and is crafted in 5 from metal fragments and gunpowder.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Weapon
{
    public class Ammo45ACP : EquipmentItem
    {
        public Ammo45ACP()
            : base()
        {
            Category = ItemCategory.Weapon;
            Name = "ColtAmmo";
            LocalizedName = "ammo_colt";
            LocalizedType = "item_type-weapon";
            Description = "item_type-weapon_descr";
            IconSprite = "icon_acp45";
            InHandPrefab = "Prefabs/Items/BowArrow";
            CraftTime = 5;
            DamagePoints = 80;
            AttackTime = 1.4f;
            IsStackable = true;
            // One round takes 2 MetalFragment and 1 GunPowder. The GunPowder itself takes 4
            // Sulfur, so each round costs 4 Sulfur in total.
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new MetalFragment()] = 2;
            Recipe[new GunPowder()] = 1;
        }
    }
}
