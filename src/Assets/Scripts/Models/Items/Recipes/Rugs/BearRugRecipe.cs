/*
 * A recipe item for BearRug, carrying a fresh BearRug as its RecipeItem under its own Name.
 */
using Assets.Scripts.Models.Items.Interior.Rugs;

namespace Assets.Scripts.Models.Items.Recipes.Rugs
{
    public class BearRugRecipe : Recipe
    {
        public BearRugRecipe()
        {
            Name = "BearRugRecipe";
            LocalizedName = "recipe-bear_rug";
            RecipeItem = new BearRug();
        }
    }
}
