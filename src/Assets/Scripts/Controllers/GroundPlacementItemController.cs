using Assets.Scripts.Models;
using UnityEngine;

namespace Assets.Scripts.Controllers
{
    public class GroundPlacementItemController : MonoBehaviour
    {
        public void Init(PlayerViewController player)
        {
            throw new System.NotImplementedException();
        }
    }
}
