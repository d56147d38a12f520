/*
 * A recipe item holding a fresh DinnerDeskItem as its RecipeItem, with its own Name and
 * localization key.
 */
using Assets.Scripts.Models.Items.Interior.Furniture;

namespace Assets.Scripts.Models.Items.Recipes.Furniture
{
    public class DinnerDeskRecipe : Recipe
    {
        public DinnerDeskRecipe()
        {
            Name = "Dinner Desk Recipe";
            LocalizedName = "recipe-dinner_desk";
            RecipeItem = new DinnerDeskItem();
        }
    }
}
