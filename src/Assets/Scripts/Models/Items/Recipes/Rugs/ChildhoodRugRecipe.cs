/*
 * A recipe item whose RecipeItem is a new ChildhoodRug; its icon, prefab and type keys come from
 * Recipe.
 */
using Assets.Scripts.Models.Items.Interior.Rugs;

namespace Assets.Scripts.Models.Items.Recipes.Rugs
{
    public class ChildhoodRugRecipe : Recipe
    {
        public ChildhoodRugRecipe()
        {
            Name = "Childhood Rug Recipe";
            LocalizedName = "recipe-childhood_rug";
            RecipeItem = new ChildhoodRug();
        }
    }
}
