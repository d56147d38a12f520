/*
 * Defines the large med kit as a stackable consumable of the medicine type, sharing the medicine
 * description key with the other kits.
 */
namespace Assets.Scripts.Models.Items.Common
{
    public class MedKitLarge : ConsumableItem
    {
        public MedKitLarge()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "MedKit Large";
            LocalizedName = "item-medkit_large";
            LocalizedType = "item_type-medicine";
            Description = "item_type-medicine_descr";
            IconSprite = "Item_MedKit_Large";
            Prefab = "Prefabs/Items/MedKitLarge";
            // Highest heal of the three kits: 15, 35, 60.
            HealthEffect = 60;
        }
    }
}
