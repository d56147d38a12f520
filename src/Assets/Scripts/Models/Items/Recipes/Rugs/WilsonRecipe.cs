/*
 * A recipe item whose RecipeItem is a new item from the Others.Rugs namespace, with its own Name
 * and localization key.
 */
using Assets.Scripts.Models.Items.Others.Rugs;

namespace Assets.Scripts.Models.Items.Recipes.Rugs
{
    public class WilsonRecipe : Recipe
    {
        public WilsonRecipe()
        {
            Name = "Wilson Recipe";
            LocalizedName = "recipe-wilson";
            RecipeItem = new Wilson();
        }
    }
}
