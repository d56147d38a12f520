/*
 * Defines SulfurOre as a stackable resource tagged for the Furnace converter. Its CookingResult
 * pairs the ore with 6 Sulfur.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Models.Items.Resource
{
    public class SulfurOre : ItemBase
    {
        public SulfurOre()
        {
            Category = ItemCategory.Resource;
            IsStackable = true;
            Name = "SulfurOre";
            LocalizedName = "item-sulfur_ore";
			LocalizedType = "item_type-resource";
			Description = "item_type-resource_descr";
            IconSprite = "Item_Sulfur_Ore";
            Prefab = "Prefabs/Items/SulfurOre";
            this.ItemConverterType = ItemConverterType.Furnace;
            CookingResult = new Dictionary<ItemBase, int>();
            // With 6 Sulfur per ore and 4 per GunPowder, one ore covers one GunPowder with 2 to
            // spare, and two ores (12 Sulfur) cover three.
            CookingResult.Add(new Sulfur(), 6);
        }
    }
}
