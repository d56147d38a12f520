/*
 * A recipe item for SheepRug; the shared recipe icon and prefab come from the Recipe base.
 */
using Assets.Scripts.Models.Items.Interior.Rugs;

namespace Assets.Scripts.Models.Items.Recipes.Rugs
{
    public class SheepRugRecipe : Recipe
    {
        public SheepRugRecipe()
        {
            Name = "Sheep Rug Recipe";
            LocalizedName = "recipe-sheep_rug";
            RecipeItem = new SheepRug();
        }
    }
}
