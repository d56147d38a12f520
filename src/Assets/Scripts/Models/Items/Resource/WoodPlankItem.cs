/*
 * Defines the Wood Plank resource, which is stackable, crafted from Wood in 3 time units and
 * priced for the shop.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Models.Items.Resource
{
    public class WoodPlankItem : ItemBase
    {
        public WoodPlankItem()
        {
            Category = ItemCategory.Resource;
            IsStackable = true;
            Name = "Wood Plank";
            LocalizedName = "item-wood_plank";
			LocalizedType = "item_type-resource";
			Description = "item_type-resource_descr";
            IconSprite = "Item_Woodplank";
            Prefab = "Prefabs/Items/WoodPlank";
			CraftTime = 3;
			// ShopItem.SetPrice multiplies this value by the count in a package, so
			// WoodPlankPackage's 10 planks cost 100.
			ShopPrice = 10;
			Recipe = new Dictionary<ItemBase, int>();
			// Each plank takes 6 Wood.
			Recipe[new WoodResource()] = 6;
        }
    }
}
