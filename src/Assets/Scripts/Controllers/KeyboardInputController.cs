using Assets.Scripts.Models;
using UnityEngine;

namespace Assets.Scripts.Controllers
{
    /// <summary>
    /// The keys a keyboard player uses for what the HUD buttons do.
    /// </summary>
    public class KeyboardInputController : MonoBehaviour
    {
        /// <summary>
        /// Called with a player. A null sender stands for no HUD button.
        /// </summary>
        public void ProcessInput(PlayerViewController player)
        {
            if (Input.GetKeyDown(KeyCode.F))
            {
                player.AttackButtonClicked(null);
            }
            // E and LeftShift report both down and up, so holding the key acts like holding the
            // button.
            if (Input.GetKeyDown(KeyCode.E))
            {
                player.UseButtonPressed(null, true);
            }
            if (Input.GetKeyUp(KeyCode.E))
            {
                player.UseButtonPressed(null, false);
            }
            // The other keys act on key down only.
            if (Input.GetKeyDown(KeyCode.I))
            {
                player.InventoryButtonClicked(null);
            }
            if (Input.GetKeyDown(KeyCode.Q))
            {
                player.EquipmentButtonClicked(null);
            }
            if (Input.GetKeyDown(KeyCode.C))
            {
                player.StatsButtonClicked(null);
            }
            if (Input.GetKeyDown(KeyCode.LeftShift))
            {
                player.SprintButtonPressed(null, true);
            }
            if (Input.GetKeyUp(KeyCode.LeftShift))
            {
                player.SprintButtonPressed(null, false);
            }
        }
    }
}
