/*
 * Defines grilled meat, the one-piece cooking result of raw Meat, as a stackable food consumable.
 */
namespace Assets.Scripts.Models.Items.Food
{
    public class MeatGrilled : ConsumableItem
    {
        public MeatGrilled()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Meat Grilled";
            LocalizedName = "item-meat_grilled";
            LocalizedType = "item_type-food";
            Description = "item_type-food_descr";
            IconSprite = "Item_Meat_Grilled";
            Prefab = "Prefabs/Items/MeatGrilled";
            // Raw meat's hunger 10 and health -5 become 35 and +5 here.
            HungerEffect = 35;
            HealthEffect = 5;
        }
    }
}
