/*
 * Declares a common, stackable furniture rug crafted from seven Cloth with CraftTime 10, plus its
 * localization keys, icon, and its item, template and placement prefab paths.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior.Rugs
{
    public class ModernRug : ItemBase
    {
        public ModernRug()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Modern Rug";
            LocalizedName = "item-modern_rug";
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            IconSprite = "Item_ModernRug";
            Prefab = "Prefabs/Items/ModernRug";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/ModernRugTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/ModernRug";
            // CraftTime is 10, the same as the other rugs and a third of the workbench's 30.
            CraftTime = 10;
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new Cloth()] = 7;
        }
    }
}
