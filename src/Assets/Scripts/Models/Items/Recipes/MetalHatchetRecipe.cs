/*
 * A recipe item wrapping a new MetalHatchetItem; the rest of its data comes from the Recipe base.
 */
using Assets.Scripts.Models.Items.Weapon;

namespace Assets.Scripts.Models.Items.Recipes
{
    public class MetalHatchetRecipe : Recipe
    {
        public MetalHatchetRecipe()
        {
            Name = "MetalHatchetRecipe";
            LocalizedName = "recipe-metal_hatchet";
            RecipeItem = new MetalHatchetItem();
        }
    }
}
