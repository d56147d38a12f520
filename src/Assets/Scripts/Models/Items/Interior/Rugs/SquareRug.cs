/*
 * Declares a common, stackable furniture rug with its localization keys, icon and prefab paths,
 * crafted from five Cloth with CraftTime 10.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior.Rugs
{
    public class SquareRug : ItemBase
    {
        public SquareRug()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Square Rug";
            LocalizedName = "item-square_rug";
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            // IconSprite is a sprite name, not a path, unlike the Prefab strings below it.
            IconSprite = "Item_SquareRug";
            Prefab = "Prefabs/Items/SquareRug";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/SquareRugTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/SquareRug";
            CraftTime = 10;
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new Cloth()] = 5;
        }
    }
}
