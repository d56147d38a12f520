/*
 * A recipe item whose RecipeItem is a new RoomDividerCupboardItem; its Name differs from that
 * item's Name, so the two never compare equal.
 */
using Assets.Scripts.Models.Items.Interior.Furniture;

namespace Assets.Scripts.Models.Items.Recipes.Furniture
{
    public class RoomDividerCupboardRecipe : Recipe
    {
        public RoomDividerCupboardRecipe()
        {
            Name = "Room Devider Recipe";
            LocalizedName = "recipe-cupboard_room_divider";
            RecipeItem = new RoomDividerCupboardItem();
        }
    }
}
