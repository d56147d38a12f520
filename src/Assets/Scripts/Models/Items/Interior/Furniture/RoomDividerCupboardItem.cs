/*
 * Declares the room divider cupboard as a common, stackable furniture item: its localization keys,
 * icon, three prefab paths, a CraftTime of 30 and a recipe of twelve WoodPlankItem.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior.Furniture
{
    public class RoomDividerCupboardItem : ItemBase
    {
        public RoomDividerCupboardItem()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            // Name is the string that item equality and hashing compare, so renaming it changes
            // which instances count as this cupboard.
            Name = "CupboardRoomDivider";
            LocalizedName = "item-cupboard_room_divider";
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            IconSprite = "Item_RoomDividerCupboard";
            Prefab = "Prefabs/Items/RoomDividerCupboard";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/RoomDividerCupboardTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/RoomDividerCupboard";
            CraftTime = 30;
            Recipe = new Dictionary<ItemBase, int>();
            Recipe[new WoodPlankItem()] = 12;
        }
    }
}
