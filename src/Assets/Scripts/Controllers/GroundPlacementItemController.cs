using Assets.Scripts.Models;
using UnityEngine;

namespace Assets.Scripts.Controllers
{
    /// <summary>
    /// The template of an item to put on the ground: it stands upright on the terrain at the
    /// player's drop place, where the item would go.
    /// </summary>
    public class GroundPlacementItemController : MonoBehaviour
    {
        private PlayerViewController _player;

        public void Init(PlayerViewController player)
        {
            _player = player;
        }

        void Update()
        {
            Vector3 position = transform.parent.position;
            position.y = Terrain.activeTerrain.SampleHeight(position);
            transform.position = position;
            transform.rotation = Quaternion.Euler(0, _player.transform.eulerAngles.y, 0);
        }
    }
}
