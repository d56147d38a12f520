using Assets.Scripts.Models;
using UnityEngine;

namespace Assets.Scripts.Controllers
{
    /// <summary>
    /// Moves the player on the terrain: with keyboard controls from the movement keys; a jump
    /// lifts it and it falls back to the ground.
    /// </summary>
    public class FpsControls : MonoBehaviour
    {
        private const float JumpSpeed = 5.0f;
        private const float Gravity = 9.8f;

        public Transform CameraPivot;
        public bool Locked;
        public bool KeyControls;
        public bool Jump;
        public float Speed = 4.0f;
        public bool RunMode;
        public float SpeedAmount { get; private set; }

        private float _verticalSpeed;

        void Update()
        {
            if (Locked)
            {
                SpeedAmount = 0;
                return;
            }
            Vector3 input = KeyControls ? new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")) : Vector3.zero;
            SpeedAmount = input.magnitude;
            Vector3 position = transform.position + (transform.right * input.x + transform.forward * input.z) * Speed * Time.deltaTime;

            float ground = Terrain.activeTerrain != null ? Terrain.activeTerrain.SampleHeight(position) : position.y;
            if (Jump && position.y <= ground)
            {
                _verticalSpeed = JumpSpeed;
            }
            Jump = false;
            _verticalSpeed -= Gravity * Time.deltaTime;
            position.y += _verticalSpeed * Time.deltaTime;
            if (position.y <= ground)
            {
                position.y = ground;
                _verticalSpeed = 0;
            }
            transform.position = position;
            // The player's own movement animation goes out to the other players.
            GetComponent<PlayerViewController>().UpdateMovementAnimation();
        }
    }
}
