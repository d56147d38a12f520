/*
 * Defines the Vest as stackable clothing in the Vest slot. It carries a damage-resistance effect
 * worth 15 and is crafted in 20 from 10 Cloth.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Models.CharsEffects;
using Assets.Scripts.Models.Items.ItemEffects;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Сlothing
{
    public class Vest : ItemBase
    {
        public Vest()
        {
            Category = ItemCategory.Сlothing;
            ClothingCategory = ClothingCategory.Vest;
            IsStackable = true;
            Name = "Vest";
            LocalizedName = "item-t_shirt";
			LocalizedType = "item_type-clothes";
			Description = "item_type-clothes_descr";
            IconSprite = "TShirt_Blue";
            Prefab = "Prefabs/Items/TShirtBlue";
            CraftTime = 20;
			ItemEffect = new ItemEffectDamageResistance();
			ItemEffect.EffectType = "Damage Res.";
			ItemEffect.EffectPoints = 15;
			// With Boots (3), Cap (5) and Pants (8), a full set of the four clothing items takes
			// 26 Cloth.
			Recipe = new Dictionary<ItemBase, int>();
			Recipe[new Cloth()] = 10; 
        }


    }
}
