using UnityEngine;

namespace Assets.Scripts.Controllers
{
    public class WeaponInteractionPoint : MonoBehaviour
    {
        public void Emit(string effectName)
        {
            throw new System.NotImplementedException();
        }
    }
}
