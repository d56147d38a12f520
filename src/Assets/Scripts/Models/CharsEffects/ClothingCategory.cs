/*
 * Names the four clothing kinds, as in the Inventory's hat, vest, pants and boots slots.
 */
namespace Assets.Scripts.Models.CharsEffects
{
    public enum ClothingCategory
    {
        Hat,
        Vest,
        Pants,
        Boots
    }
}
