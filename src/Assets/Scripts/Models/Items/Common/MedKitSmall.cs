/*
 * Defines the small med kit as a stackable consumable of the medicine type.
 */
namespace Assets.Scripts.Models.Items.Common
{
    public class MedKitSmall : ConsumableItem
    {
        public MedKitSmall()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "MedKit Small";
            LocalizedName = "item-medkit_small";
            LocalizedType = "item_type-medicine";
            Description = "item_type-medicine_descr";
            IconSprite = "Item_MedKit_Small";
            Prefab = "Prefabs/Items/MedKitSmall";
            // 15 health, the least of the three kits yet above Meds' 10.
            HealthEffect = 15;
        }
    }
}
