/*
 * Declares a common, stackable furniture rug whose recipe asks for five Cloth and a CraftTime of
 * 10, with its localization keys, icon and prefab paths.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior.Rugs
{
    public class CoffeeRug : ItemBase
    {
        public CoffeeRug()
        {
            Category = ItemCategory.Common;
            // Set true here because the auto-property would otherwise default to false and leave
            // the rug non-stackable.
            IsStackable = true;
            Name = "Coffee Rug";
            LocalizedName = "item-coffee_rug";
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            IconSprite = "Item_CoffeeRug";
            Prefab = "Prefabs/Items/CoffeeRug";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/CoffeeRugTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/CoffeeRug";
            CraftTime = 10;
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new Cloth()] = 5;
        }
    }
}
