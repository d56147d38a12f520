/*
 * Defines the Small Stone Hatchet, a mining weapon that deals 20 damage and has a durability of
 * 60. Its resource factor of 0.6 is double the Bayonet's.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.Resource;

public class SmallStoneHatchet : ItemBase
{
	public SmallStoneHatchet( int currentDurability = -1)
        : base()
    {
        Category = ItemCategory.Weapon;
        Name = "Small Stone Hatchet";
        LocalizedName = "item-stone_hatchet_small";
		LocalizedType = "item_type-weapon";
		Description = "item_type-weapon_descr";
		IconSprite = "Item_Stone_Hachet_Small";
        Prefab = "Prefabs/Items/SmallStoneHatchet";
        InHandPrefab = "Prefabs/Items/SmallStoneHatchetInHand";
        CraftTime = 15;
		DamagePoints = 20;
        AttackTime = 1.4f;
        Durability = 60;
		// Reads the Durability of 60 set just before. The default -1 gives 60, and any other
		// argument is kept as is.
		CurrentDurability = currentDurability == -1 ? Durability : currentDurability;
        MiningItem = true;
        GetResourceFactor = 0.6f;
		// Takes 4 Stone and 10 Wood, which is 2 Stone and 4 Wood less than the StoneHatchetItem
		// recipe.
		Recipe = new Dictionary<ItemBase, int>();
		Recipe[new StoneResource()] = 4;
		Recipe[new WoodResource()] = 10;
    }
}
