/*
 * Defines the Cap as stackable clothing in the Hat slot. It carries a damage-resistance effect
 * worth 3, the lowest of the four clothing items, and takes 12 to craft.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Models.Items.ItemEffects;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.CharsEffects;

namespace Assets.Scripts.Models.Items.Сlothing
{
    public class Cap : ItemBase
    {
        public Cap()
        {
            Category = ItemCategory.Сlothing;
            ClothingCategory = ClothingCategory.Hat;
            IsStackable = true;
            Name = "Cap";
			LocalizedName = "item-cap";
			LocalizedType = "item_type-clothes";
			Description = "item_type-clothes_descr";
            IconSprite = "Cap_Black";
            Prefab = "Prefabs/Items/CapBlack";
            CraftTime = 12;
			// Created before EffectType and EffectPoints are set on it, so each Cap owns a
			// separate effect instance.
			ItemEffect = new ItemEffectDamageResistance();
			ItemEffect.EffectType = "Damage Res.";
			ItemEffect.EffectPoints = 3;
			// Takes 5 Cloth.
			Recipe = new Dictionary<ItemBase, int>();
			Recipe[new Cloth()] = 5;
        }


    }
}
