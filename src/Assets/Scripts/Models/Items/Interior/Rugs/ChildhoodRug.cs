/*
 * Declares a common, stackable furniture rug crafted in CraftTime 10 from six Cloth, along with
 * its localization keys, icon sprite and three prefab paths.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior.Rugs
{
    public class ChildhoodRug : ItemBase
    {
        public ChildhoodRug()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Childhood Rug";
            LocalizedName = "item-childhood_rug";
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            IconSprite = "Item_ChildhoodRug";
            Prefab = "Prefabs/Items/ChildhoodRug";
            // Placement uses two paths, a template prefab and the prefab of the placed rug; both
            // are plain strings the compiler cannot check against the assets.
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/ChildhoodRugTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/ChildhoodRug";
            CraftTime = 10;
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new Cloth()] = 6;
        }
    }
}
