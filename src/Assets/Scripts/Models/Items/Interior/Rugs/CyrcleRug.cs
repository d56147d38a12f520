/*
 * Declares the CyrcleRug furniture item: common, stackable, crafted from five Cloth in CraftTime
 * 10, with its localization keys, icon sprite and prefab paths.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior.Rugs
{
    public class CyrcleRug : ItemBase
    {
        public CyrcleRug()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            // Name, spelled exactly as here, is the string that equality and hashing compare; any
            // other item with the same Name would count as this rug.
            Name = "Cyrcle Rug";
            LocalizedName = "item-cyrcle_rug";
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            IconSprite = "Item_CyrcleRug";
            Prefab = "Prefabs/Items/CyrcleRug";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/CyrcleRugTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/CyrcleRug";
            CraftTime = 10;
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new Cloth()] = 5;
        }
    }
}
