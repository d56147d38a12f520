/*
 * A recipe item for TraditionalRug; a fresh TraditionalRug is built each time this recipe is
 * constructed.
 */
using Assets.Scripts.Models.Items.Interior.Rugs;

namespace Assets.Scripts.Models.Items.Recipes.Rugs
{
    public class TraditionalRugRecipe : Recipe
    {
        public TraditionalRugRecipe()
        {
            Name = "Traditional Rug Recipe";
            LocalizedName = "recipe-traditional_rug";
            RecipeItem = new TraditionalRug();
        }
    }
}
