using UnityEngine;

namespace Assets.Scripts.Controllers
{
    public class BowController : MonoBehaviour
    {
        public Assets.Scripts.Models.Items.ItemBase Item;
        public void Attack()
        {
            throw new System.NotImplementedException();
        }
    }
}
