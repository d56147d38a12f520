/*
 * A recipe item for CoffeeRug; each instance builds its own CoffeeRug as its RecipeItem.
 */
using Assets.Scripts.Models.Items.Interior.Rugs;

namespace Assets.Scripts.Models.Items.Recipes.Rugs
{
    public class CoffeeRugRecipe : Recipe
    {
        public CoffeeRugRecipe()
        {
            Name = "Coffee Rug Recipe";
            LocalizedName = "recipe-coffee_rug";
            RecipeItem = new CoffeeRug();
        }
    }
}
