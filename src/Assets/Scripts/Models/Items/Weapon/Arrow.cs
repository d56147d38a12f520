/*
 * Defines the stackable Arrow as an EquipmentItem. It deals 60 damage with an attack time of 1.4
 * and is crafted in 5 from stone and wood.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Weapon
{
    public class Arrow : EquipmentItem
    {
        public Arrow()
            : base()
        {
            Category = ItemCategory.Weapon;
            Name = "Arrow";
			LocalizedName = "arrow";
			LocalizedType = "item_type-weapon";
			Description = "item_type-weapon_descr";
            IconSprite = "bow_arrow_icon";
            InHandPrefab = "Prefabs/Items/BowArrow";
            CraftTime = 5;
            DamagePoints = 60;
            AttackTime = 1.4f;
            IsStackable = true;
            // The dictionary is built fresh on each construction: 1 Stone and 2 Wood per arrow.
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new StoneResource()] = 1;
            Recipe[new WoodResource()] = 2;
           
        }
    }
}
