/*
 * Defines Jir as a stackable resource outside the Items namespace. Its burn energy (10) and burn
 * time (15) match WoodResource.
 */
using UnityEngine;
using Assets.Scripts.Models.Items;

public class Jir : ItemBase
{

    public Jir()
    {
        Category = ItemCategory.Resource;
        Name = "Jir";
		LocalizedName = "fat";
		LocalizedType = "item_type-resource";
		Description = "item_type-resource_descr";
        IconSprite = "Animal_Fat_icon";
        Prefab = "Prefabs/Items/Wood";
        IsStackable = true;
        EnergyOfBurning = 10;
        TimeOfBurning = 15;
    }
}
