/*
 * A recipe item that wraps a new HammerItem, named Hammer Recipe, with recipe-hammer as its
 * localization key.
 */
using Assets.Scripts.Models.Items.Weapon;

namespace Assets.Scripts.Models.Items.Recipes
{
    public class HammerRecipe : Recipe
    {
        public HammerRecipe()
        {
            Name = "Hammer Recipe";
            LocalizedName = "recipe-hammer";
            RecipeItem = new HammerItem();
        }
    }
}
