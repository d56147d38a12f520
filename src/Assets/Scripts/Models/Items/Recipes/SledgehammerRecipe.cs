/*
 * A recipe item wrapping a new SledgehammerItem; its type, icon and prefab come from the Recipe
 * base.
 */
using Assets.Scripts.Models.Items.Weapon;

namespace Assets.Scripts.Models.Items.Recipes
{
    public class SledgehammerRecipe : Recipe
    {
        public SledgehammerRecipe()
        {
            Name = "Sledgehammer Recipe";
            LocalizedName = "recipe-sledgehammer";
            RecipeItem = new SledgehammerItem();
        }
    }
}
