using Assets.Scripts.Controllers;
using UnityEngine;

namespace Assets.Scripts.UI
{
    /// <summary>
    /// Sleeping in a bed: the player lies still until waking, and energy comes back twice as fast.
    /// As in a sleep on the ground, the player's update (and so its waking drain) stops meanwhile.
    /// </summary>
    public class SleepInBedPanel : FellAsleepPanel
    {
        public override void Init(GameManager gameManager)
        {
            base.Init(gameManager);
            OnBed = true;
            GameManager.Player.LockMovement(true);
            GameManager.Player.enabled = false;
        }

        protected override void WakeUp(GameObject go)
        {
            base.WakeUp(go);
            GameManager.Player.enabled = true;
            GameManager.Player.LockMovement(false);
            Destroy(gameObject);
        }
    }
}
