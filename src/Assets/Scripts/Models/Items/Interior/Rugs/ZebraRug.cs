/*
 * Declares a common, stackable furniture rug with its localization keys, icon and prefab paths,
 * crafted in CraftTime 10 from eight Cloth.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior.Rugs
{
    public class ZebraRug : ItemBase
    {
        public ZebraRug()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Zebra Rug";
            LocalizedName = "item-zebra_rug";
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            IconSprite = "Item_ZebraRug";
            Prefab = "Prefabs/Items/ZebraRug";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/ZebraRugTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/ZebraRug";
            CraftTime = 10;
            Recipe = new Dictionary<ItemBase, int>();
            // Eight Cloth ties this rug with the bear rug for the largest of the rug recipes.
            Recipe[new Cloth()] = 8;
        }
    }
}
