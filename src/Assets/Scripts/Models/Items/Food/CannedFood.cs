/*
 * Defines canned fish as a stackable food consumable whose display Name is "Fish Canned Food".
 */
namespace Assets.Scripts.Models.Items.Food
{
    public class CannedFood : ConsumableItem
    {
        public CannedFood()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Fish Canned Food";
            LocalizedName = "item-fish_canned_food";
            LocalizedType = "item_type-food";
            Description = "item_type-food_descr";
            IconSprite = "Item_Fish_Canned_Food";
            Prefab = "Prefabs/Items/CannedFood";
            HungerEffect = 35;
            // Hunger rises by 35 but thirst drops by 5, a cost of eating it.
            ThirstEffect = -5;
        }
    }
}
