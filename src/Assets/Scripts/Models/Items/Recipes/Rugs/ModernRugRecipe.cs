/*
 * A recipe item for ModernRug that sets only its Name, localization key and RecipeItem on top of
 * the base.
 */
using Assets.Scripts.Models.Items.Interior.Rugs;

namespace Assets.Scripts.Models.Items.Recipes.Rugs
{
    public class ModernRugRecipe : Recipe
    {
        public ModernRugRecipe()
        {
            Name = "Modern Rug Recipe";
            LocalizedName = "recipe-modern_rug";
            RecipeItem = new ModernRug();
        }
    }
}
