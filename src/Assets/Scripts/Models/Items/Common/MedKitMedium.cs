/*
 * Defines the medium med kit as a stackable consumable of the medicine type.
 */
namespace Assets.Scripts.Models.Items.Common
{
    public class MedKitMedium : ConsumableItem
    {
        public MedKitMedium()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "MedKit Medium";
            LocalizedName = "item-medkit_medium";
            LocalizedType = "item_type-medicine";
            Description = "item_type-medicine_descr";
            IconSprite = "Item_MedKit_Medium";
            Prefab = "Prefabs/Items/MedKitMedium";
            // 35 health, between the small kit's 15 and the large kit's 60.
            HealthEffect = 35;
        }
    }
}
