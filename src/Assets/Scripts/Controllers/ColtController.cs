using UnityEngine;

namespace Assets.Scripts.Controllers
{
    /// <summary>
    /// The Colt in hand: the visible part of a shot. The player's ColtAttack aims and hits.
    /// </summary>
    public class ColtController : MonoBehaviour
    {
        public ParticleSystem MuzzleFlash;

        public void Attack()
        {
            MuzzleFlash.Play();
        }
    }
}
