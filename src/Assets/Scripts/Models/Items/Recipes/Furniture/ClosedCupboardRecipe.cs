/*
 * A recipe item for ClosedCupboardItem; Name, LocalizedName and RecipeItem are all it sets on top
 * of the Recipe base.
 */
using Assets.Scripts.Models.Items.Interior.Furniture;

namespace Assets.Scripts.Models.Items.Recipes.Furniture
{
    public class ClosedCupboardRecipe : Recipe
    {
        public ClosedCupboardRecipe()
        {
            Name = "Closed Cupboard Recipe";
            LocalizedName = "recipe-cupboard_closed";
            RecipeItem = new ClosedCupboardItem();
        }
    }
}
