/*
 * A recipe item named Bed Recipe whose RecipeItem is a new BedItem; the Recipe base supplies its
 * icon and prefab.
 */
using Assets.Scripts.Models.Items.Interior.Furniture;

namespace Assets.Scripts.Models.Items.Recipes.Furniture
{
    public class BedRecipe : Recipe
    {
        public BedRecipe()
        {
            Name = "Bed Recipe";
            LocalizedName = "recipe-bed";
            RecipeItem = new BedItem();
        }
    }
}
