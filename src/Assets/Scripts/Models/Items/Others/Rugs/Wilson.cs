/*
 * Declares a common, stackable furniture item crafted in CraftTime 10 from four Cloth and one Jir,
 * with its localization keys, icon and prefab paths, placed in the Others.Rugs namespace.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Others.Rugs
{
    public class Wilson : ItemBase
    {
        public Wilson()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Wilson";
            LocalizedName = "item-wilson";
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            IconSprite = "Item_Wilson";
            Prefab = "Prefabs/Items/Wilson";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/WilsonTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/Wilson";
            CraftTime = 10;
            Recipe = new Dictionary<ItemBase, int>();
            // Two ingredients, unlike the rugs' recipes, which use Cloth alone.
            Recipe[new Cloth()] = 4;
            Recipe[new Jir()] = 1;
        }
    }
}
