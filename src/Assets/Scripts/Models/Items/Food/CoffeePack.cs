/*
 * Defines the coffee pack as a stackable food consumable that acts on energy and mood rather than
 * hunger or thirst.
 */
namespace Assets.Scripts.Models.Items.Food
{
    public class CoffeePack : ConsumableItem
    {
        public CoffeePack()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "CoffeePack";
            LocalizedName = "item-coffee_pack";
            LocalizedType = "item_type-food";
            Description = "item_type-food_descr";
            IconSprite = "Item_Coffee_Pack";
            Prefab = "Prefabs/Items/CoffeePack";
            EnergyEffect = 25;
            // Mood 10 is twice what Meds give.
            MoodEffect = 10;
        }
    }
}
