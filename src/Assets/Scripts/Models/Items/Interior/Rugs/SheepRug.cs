/*
 * Declares a common, stackable furniture rug crafted in CraftTime 10 from six Cloth, with its
 * localization keys, icon sprite and three prefab paths.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior.Rugs
{
    public class SheepRug : ItemBase
    {
        public SheepRug()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Sheep Rug";
            LocalizedName = "item-sheep_rug";
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            IconSprite = "Item_SheepRug";
            Prefab = "Prefabs/Items/SheepRug";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/SheepRugTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/SheepRug";
            CraftTime = 10;
            Recipe = new Dictionary<ItemBase, int>();
            // The count is how many Cloth the recipe asks for: six, as for the childhood rug.
            Recipe[new Cloth()] = 6;
        }
    }
}
