/*
 * Declares a common, stackable furniture rug with its localization keys, icon and prefab paths,
 * crafted in CraftTime 10 from eight Cloth.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior.Rugs
{
    public class BearRug : ItemBase
    {
        public BearRug()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Bear Rug";
            LocalizedName = "item-bear_rug";
            LocalizedType = "item_type-furniture";
            // Description reuses the generic furniture key, so this rug shows the same text as the
            // other furniture.
            Description = "item_type-furniture_descr";
            IconSprite = "Item_BearRug";
            Prefab = "Prefabs/Items/BearRug";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/BearRugTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/BearRug";
            CraftTime = 10;
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new Cloth()] = 8;
        }
    }
}
