/*
 * A recipe item for OfficeDeskItem; its Name is what tells it apart from the other recipes under
 * equality.
 */
using Assets.Scripts.Models.Items.Interior.Furniture;

namespace Assets.Scripts.Models.Items.Recipes.Furniture
{
    public class OfficeDeskRecipe : Recipe
    {
        public OfficeDeskRecipe()
        {
            Name = "Office Desk Recipe";
            LocalizedName = "recipe-office_desk";
            RecipeItem = new OfficeDeskItem();
        }
    }
}
