/*
 * Defines the bed as a stackable furniture item placed through a ground template and a placed
 * prefab.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.Items.Resource;

namespace Assets.Scripts.Models.Items.Interior.Furniture
{
    public class BedItem : ItemBase
    {
        public BedItem()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Bed";
            LocalizedName = "item-bed";
            LocalizedType = "item_type-furniture";
            Description = "item_type-furniture_descr";
            IconSprite = "Item_Bed";
            Prefab = "Prefabs/Items/Bed";
            GroundPlacementTemplatePrefab = "Prefabs/GroundPlacement/BedTemplate";
            GroundPlacementPrefab = "Prefabs/GroundPlacement/Bed";
            CraftTime = 30;
            Recipe = new Dictionary<ItemBase, int>();
            // 10 planks and 10 cloth, the most cloth of any recipe; craft time 30 ties for the
            // longest.
            Recipe[new WoodPlankItem()] = 10;
            Recipe[new Cloth()] = 10;
        }
    }
}
