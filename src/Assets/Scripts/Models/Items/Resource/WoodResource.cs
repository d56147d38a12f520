/*
 * Defines Wood as a stackable resource that also carries burn values: energy 10 and time 15.
 * Eleven of the twelve weapon recipes in this document, and WoodPlankItem, list it as an
 * ingredient.
 */
using UnityEngine;

namespace Assets.Scripts.Models.Items.Resource
{
    public class WoodResource : ItemBase
    {
        public WoodResource()
        {
            Category = ItemCategory.Resource;
            Name = "Wood";
            LocalizedName = "item-wood";
			LocalizedType = "item_type-resource";
			Description = "item_type-resource_descr";
            IconSprite = "Wood_Icon";
            Prefab = "Prefabs/Items/Wood";
            IsStackable = true;
            EnergyOfBurning = 10;
            TimeOfBurning = 15;
        }
    }
}
