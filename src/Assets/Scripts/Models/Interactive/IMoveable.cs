/*
 * An object a player can grab and place, each action returning a bool.
 */
namespace Assets.Scripts.Models.Interactive
{
    public interface IMoveable
    {
        bool Grab(PlayerViewController player);
        bool Place();
    }
}
