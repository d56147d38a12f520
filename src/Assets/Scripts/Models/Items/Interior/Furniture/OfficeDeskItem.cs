/*
 * Defines the office desk as a stackable furniture item placed through a ground template and a
 * placed prefab.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior.Furniture
{
    public class OfficeDeskItem : ItemBase
    {
        public OfficeDeskItem()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "OfficeDesk";
            LocalizedName = "item-office_desk";
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            IconSprite = "Item_OfficeDesk";
            Prefab = "Prefabs/Items/OfficeDesk";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/OfficeDeskTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/OfficeDesk";
            CraftTime = 25;
            Recipe = new Dictionary<ItemBase, int>();
            // The dinner desk's 8 planks plus 2 metal fragments, at the same craft time of 25; the
            // cupboard adds two more planks.
            Recipe[new WoodPlankItem()] = 8;
            Recipe[new MetalFragment()] = 2;
        }
    }
}
