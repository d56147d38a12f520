/*
 * Declares a common, stackable furniture rug with its localization keys, icon and prefab paths; at
 * four Cloth and CraftTime 10, its recipe is the smallest among the rugs.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior.Rugs
{
    public class OldRug : ItemBase
    {
        public OldRug()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Old Rug";
            LocalizedName = "item-old_rug";
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            IconSprite = "Item_OldRug";
            Prefab = "Prefabs/Items/OldRug";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/OldRugTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/OldRug";
            CraftTime = 10;
            // Each instance gets its own new dictionary, so changing one rug's recipe leaves every
            // other instance's recipe untouched.
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new Cloth()] = 4;
        }
    }
}
