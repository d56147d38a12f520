/*
 * Mirrors another player on this object. The pose goes straight into the transform, an animation
 * code becomes an Animator trigger, and an action is only logged.
 */
using UnityEngine;

namespace Assets.Scripts.Multiplayer
{
    /// <summary>
    /// Shows another player of the room: where it stands, its animation and its actions.
    /// </summary>
    public class OpponentViewController : MonoBehaviour
    {
        public Animator Animator;

        public void SetPlayerInformation(float posX, float posY, float posZ, float rotX, float rotY, float rotZ)
        {
            transform.position = new Vector3(posX, posY, posZ);
            transform.rotation = Quaternion.Euler(rotX, rotY, rotZ);
        }

        public void SetPlayerAnimation(int animationType)
        {
            // The enum name is the trigger name, so code 2 fires "Running"; the Animator needs
            // triggers with matching names.
            Animator.SetTrigger(((PlayerAnimationType)animationType).ToString());
        }

        public void SetPlayerAction(int actionType, int targetObjectId)
        {
            ConsoleLogger.Instance.ShowLogText("opponent action " + actionType + " on " + targetObjectId);
        }
    }
}
