/*
 * Defines bottled water as a stackable food consumable that quenches thirst by 30 and has a
 * packing item.
 */
namespace Assets.Scripts.Models.Items.Food
{
    /// <summary>
    /// Drinking it leaves the empty bottle behind.
    /// </summary>
    public class BottledWater : ConsumableItem
    {
        public BottledWater()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Bottled Water";
            LocalizedName = "item-bottled_water";
            LocalizedType = "item_type-food";
            Description = "item_type-food_descr";
            IconSprite = "Item_Bottled_Water";
            Prefab = "Prefabs/Items/BottledWater";
            ThirstEffect = 30;
            IsFullPacking = true;
            // Matches EmptyBottleWater's Name string exactly, so both must change together.
            PackingItem = "Empty Bottled Water";
        }
    }
}
