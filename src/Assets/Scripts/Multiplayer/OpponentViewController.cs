using UnityEngine;

namespace Assets.Scripts.Multiplayer
{
    public class OpponentViewController : MonoBehaviour
    {
        public void SetPlayerInformation(float posX, float posY, float posZ, float rotX, float rotY, float rotZ)
        {
            throw new System.NotImplementedException();
        }

        public void SetPlayerAnimation(int animationType)
        {
            throw new System.NotImplementedException();
        }

        public void SetPlayerAction(int actionType, int targetObjectId)
        {
            throw new System.NotImplementedException();
        }
    }
}
