/*
 * Defines Boots as stackable clothing in the Boots slot. It carries a damage-resistance effect
 * worth 5 and is crafted in 5 from 3 Cloth.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Models.Items.ItemEffects;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.CharsEffects;

namespace Assets.Scripts.Models.Items.Сlothing
{
    public class Boots : ItemBase
    {
        public Boots()
        {
            Category = ItemCategory.Сlothing;
            ClothingCategory = ClothingCategory.Boots;
            IsStackable = true;
            Name = "Boots";
            LocalizedName = "item-sneakers";
			LocalizedType = "item_type-clothes";
			Description = "item_type-clothes_descr";
            IconSprite = "Sneakers_Black";
            Prefab = "Prefabs/Items/SneakersBlack";
            CraftTime = 5;
			// The effect object is created first so that the next two lines configure this
			// instance. Each Boots object gets its own effect.
			ItemEffect = new ItemEffectDamageResistance();   
			ItemEffect.EffectType = "Damage Res.";
			ItemEffect.EffectPoints = 5;
			Recipe = new Dictionary<ItemBase, int>();
			Recipe[new Cloth()] = 3;
        }
    }
}
