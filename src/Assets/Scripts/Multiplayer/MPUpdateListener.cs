/*
 * Receiver of a peer's parsed updates, keyed by sender id: pose, animation code, or action on a
 * target.
 */
namespace Assets.Scripts.Multiplayer
{
    public interface MPUpdateListener
    {
        void UpdateReceived(string senderId, float posX, float posY, float posZ, float rotX, float rotY, float rotZ);
        void AnimationUpdateReceived(string senderId, int animationType);
        void ActionUpdateReceived(string senderId, int actionType, int targetObjectId);
    }
}
