/*
 * Defines Pants as stackable clothing in the Pants slot. It carries a damage-resistance effect
 * worth 15 and is crafted in 15 from 8 Cloth.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Models.Items.ItemEffects;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.CharsEffects;

namespace Assets.Scripts.Models.Items.Сlothing
{
    public class Pants : ItemBase
    {
        public Pants()
        {
            Category = ItemCategory.Сlothing;
            ClothingCategory = ClothingCategory.Pants;
            IsStackable = true;
            Name = "Pants";
            LocalizedName = "item-pants";
			LocalizedType = "item_type-clothes";
			Description = "item_type-clothes_descr";
            IconSprite = "Pants_Black";
            Prefab = "Prefabs/Items/PantsBlack";
            CraftTime = 15;
			// Each Pants object builds its own effect here, and only then sets the type label and
			// points on it.
			ItemEffect = new ItemEffectDamageResistance();
			ItemEffect.EffectType = "Damage Res.";
			ItemEffect.EffectPoints = 15;
			Recipe = new Dictionary<ItemBase, int>();
			Recipe[new Cloth()] = 8;
        }


    }
}
