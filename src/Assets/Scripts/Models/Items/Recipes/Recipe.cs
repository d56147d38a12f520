namespace Assets.Scripts.Models.Items.Recipes
{
    /// <summary>
    /// Using a recipe adds RecipeItem to the craft panel.
    /// </summary>
    public class Recipe : ItemBase
    {
        public ItemBase RecipeItem { get; protected set; }

        public Recipe()
        {
            Category = ItemCategory.Common;
            IsStackable = true;
            LocalizedType = "item_type-recipe";
            Description = "item_type-recipe_descr";
            IconSprite = "Item_Recipe";
            Prefab = "Prefabs/Items/Recipe";
        }
    }
}
