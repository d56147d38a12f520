using UnityEngine;

namespace Assets.Scripts.Controllers
{
    /// <summary>
    /// Sits on the hand's contact box; its children are the hit effects, each named after its effect.
    /// </summary>
    public class WeaponInteractionPoint : MonoBehaviour
    {
        public void Emit(string effectName)
        {
            transform.Find(effectName).GetComponent<ParticleSystem>().Play();
        }
    }
}
