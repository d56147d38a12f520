namespace Assets.Scripts.Models.Items.Food
{
    /// <summary>
    /// What is left of a bottle of water once drunk.
    /// </summary>
    public class EmptyBottleWater : ItemBase
    {
        public EmptyBottleWater()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            Name = "Empty Bottled Water";
            LocalizedName = "item-empty_bottled_water";
            LocalizedType = "item_type-other";
            Description = "item_type-other_descr";
            IconSprite = "Item_Empty_Bottled_Water";
            Prefab = "Prefabs/Items/EmptyBottledWater";
        }
    }
}
