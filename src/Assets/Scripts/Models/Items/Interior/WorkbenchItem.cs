/*
 * Declares the workbench as a common, stackable furniture item built in CraftTime 30 from ten
 * WoodPlankItem and four MetalFragment, with its localization keys, icon and prefab paths.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior
{
    public class WorkbenchItem : ItemBase
    {
        public WorkbenchItem()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Workbench";
            LocalizedName = "item-workbench";
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            IconSprite = "Item_Workbench";
            Prefab = "Prefabs/Items/Workbench";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/WorkbenchTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/Workbench";
            CraftTime = 30;
            // The recipe has two entries, each keyed by a fresh instance; the order in which they
            // are added does not affect lookups.
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new WoodPlankItem()] = 10;
            Recipe[new MetalFragment()] = 4;
        }
    }
}
