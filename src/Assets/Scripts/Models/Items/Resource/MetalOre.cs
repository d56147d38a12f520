/*
 * Defines MetalOre as a stackable resource tagged for the Furnace converter. Its CookingResult
 * pairs the ore with 8 MetalFragment.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Models.Items.Resource
{
    public class MetalOre : ItemBase
    {
        public MetalOre()
        {
            Category = ItemCategory.Resource;
            IsStackable = true;
            Name = "MetalOre";
            LocalizedName = "item-metal_ore";
			LocalizedType = "item_type-resource";
			Description = "item_type-resource_descr";
            IconSprite = "Item_Metal_Ore";
            Prefab = "Prefabs/Items/MetalOre";
            this.ItemConverterType = ItemConverterType.Furnace;
            CookingResult = new Dictionary<ItemBase, int>();
            // At 8 fragments per ore, a Machete's 25 fragments need 4 ores (32 fragments), which
            // is 7 more than the recipe uses.
            CookingResult.Add(new MetalFragment(), 8);
        }
    }
}
