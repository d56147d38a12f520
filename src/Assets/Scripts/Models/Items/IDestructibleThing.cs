/*
 * Contract for things hit with an ItemHolder, reporting current and maximum HP.
 */
namespace Assets.Scripts.Models.Items
{
    public interface IDestructibleThing
    {
        void Hit(ItemHolder item);
        float GetHp();
        float GetMaxHp();
    }
}
