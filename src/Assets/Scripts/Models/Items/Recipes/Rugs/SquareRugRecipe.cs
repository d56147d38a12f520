/*
 * A recipe item whose RecipeItem is a new SquareRug, with its own Name and localization key.
 */
using Assets.Scripts.Models.Items.Interior.Rugs;

namespace Assets.Scripts.Models.Items.Recipes.Rugs
{
    public class SquareRugRecipe : Recipe
    {
        public SquareRugRecipe()
        {
            Name = "Square Rug Recipe";
            LocalizedName = "recipe-square_rug";
            RecipeItem = new SquareRug();
        }
    }
}
