/*
 * Declares a common, stackable furniture rug crafted in CraftTime 10 from seven Cloth, with its
 * localization keys, icon sprite and its item, template and placement prefab paths.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior.Rugs
{
    public class TraditionalRug : ItemBase
    {
        public TraditionalRug()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Traditional Rug";
            LocalizedName = "item-traditional_rug";
            // LocalizedType and Description are shared furniture keys; only LocalizedName is
            // specific to this rug.
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            IconSprite = "Item_TraditionalRug";
            Prefab = "Prefabs/Items/TraditionalRug";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/TraditionalRugTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/TraditionalRug";
            CraftTime = 10;
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new Cloth()] = 7;
        }
    }
}
