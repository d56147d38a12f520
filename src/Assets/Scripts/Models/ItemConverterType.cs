/*
 * Lists the converter kinds an item can name; Meat uses Cooker.
 */
namespace Assets.Scripts.Models
{
    public enum ItemConverterType
    {
        Furnace,
        Cooker
    }
}
