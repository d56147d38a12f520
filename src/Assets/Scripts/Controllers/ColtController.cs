using UnityEngine;

namespace Assets.Scripts.Controllers
{
    public class ColtController : MonoBehaviour
    {
        public void Attack()
        {
            throw new System.NotImplementedException();
        }
    }
}
