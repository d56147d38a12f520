using Assets.Scripts.Controllers;
using UnityEngine;

namespace Assets.Scripts.UI
{
    /// <summary>
    /// Sleeping in a bed: the player lies still until waking, and energy comes back twice as fast.
    /// </summary>
    public class SleepInBedPanel : FellAsleepPanel
    {
        public override void Init(GameManager gameManager)
        {
            base.Init(gameManager);
            OnBed = true;
            GameManager.Player.LockMovement(true);
        }

        protected override void WakeUp(GameObject go)
        {
            base.WakeUp(go);
            GameManager.Player.LockMovement(false);
            Destroy(gameObject);
        }
    }
}
