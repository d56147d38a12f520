/*
 * Defines the dinner desk as a stackable furniture item placed through a ground template and a
 * placed prefab.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior.Furniture
{
    public class DinnerDeskItem : ItemBase
    {
        public DinnerDeskItem()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "DinnerDesk";
            LocalizedName = "item-dinner_desk";
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            IconSprite = "Item_DinnerDesk";
            Prefab = "Prefabs/Items/DinnerDesk";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/DinnerDeskTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/DinnerDesk";
            CraftTime = 25;
            Recipe = new Dictionary<ItemBase, int>();
            // Planks only, 8 of them; the office desk adds 2 metal fragments at the same craft
            // time of 25.
            Recipe[new WoodPlankItem()] = 8;
        }
    }
}
