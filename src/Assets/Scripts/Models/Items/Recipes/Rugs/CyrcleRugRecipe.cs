/*
 * A recipe item wrapping a new CyrcleRug, named Cyrcle Rug Recipe, the string that equality
 * compares.
 */
using Assets.Scripts.Models.Items.Interior.Rugs;

namespace Assets.Scripts.Models.Items.Recipes.Rugs
{
    public class CyrcleRugRecipe : Recipe
    {
        public CyrcleRugRecipe()
        {
            Name = "Cyrcle Rug Recipe";
            LocalizedName = "recipe-cyrcle_rug";
            RecipeItem = new CyrcleRug();
        }
    }
}
