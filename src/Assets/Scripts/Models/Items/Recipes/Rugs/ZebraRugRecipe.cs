/*
 * A recipe item for ZebraRug, storing a new ZebraRug as its RecipeItem under its own Name.
 */
using Assets.Scripts.Models.Items.Interior.Rugs;

namespace Assets.Scripts.Models.Items.Recipes.Rugs
{
    public class ZebraRugRecipe : Recipe
    {
        public ZebraRugRecipe()
        {
            Name = "ZebraRugRecipe";
            LocalizedName = "recipe-zebra_rug";
            RecipeItem = new ZebraRug();
        }
    }
}
