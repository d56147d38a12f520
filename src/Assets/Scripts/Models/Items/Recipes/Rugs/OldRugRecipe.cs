/*
 * A recipe item holding a new OldRug; its Name is the string that equality compares.
 */
using Assets.Scripts.Models.Items.Interior.Rugs;

namespace Assets.Scripts.Models.Items.Recipes.Rugs
{
    public class OldRugRecipe : Recipe
    {
        public OldRugRecipe()
        {
            Name = "OldRugRecipe";
            LocalizedName = "recipe-old_rug";
            RecipeItem = new OldRug();
        }
    }
}
