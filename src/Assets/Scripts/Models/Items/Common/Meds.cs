/*
 * Defines Meds as a stackable consumable of the medicine type.
 */
namespace Assets.Scripts.Models.Items.Common
{
    public class Meds : ConsumableItem
    {
        public Meds()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Meds";
            LocalizedName = "item-meds";
            LocalizedType = "item_type-medicine";
            Description = "item_type-medicine_descr";
            IconSprite = "Item_Meds";
            Prefab = "Prefabs/Items/Meds";
            // Heals 10, below every kit's 15 or more, but alone among these medicines it also adds
            // mood.
            HealthEffect = 10;
            MoodEffect = 5;
        }
    }
}
