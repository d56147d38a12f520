/*
 * Declares ItemBaseFactory, a class with no fields or methods.
 */
namespace Assets.Scripts.Models
{
    public class ItemBaseFactory
    {
    }
}
