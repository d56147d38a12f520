using System.Collections.Generic;

namespace Assets.Scripts.Models.Items.Food
{
    /// <summary>
    /// Raw meat. A campfire grills one piece for every log of wood burnt (wood gives 10 energy).
    /// </summary>
    public class Meat : ConsumableItem
    {
        public Meat()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Meat";
            LocalizedName = "item-meat";
            LocalizedType = "item_type-food";
            Description = "item_type-food_descr";
            IconSprite = "Item_Meat";
            Prefab = "Prefabs/Items/Meat";
            HungerEffect = 10;
            HealthEffect = -5;
            ItemConverterType = ItemConverterType.Cooker;
            EnergyToCook = 8;
            CookingResult = new Dictionary<ItemBase, int>();
            CookingResult.Add(new MeatGrilled(), 1);
        }
    }
}
