using System;
using Assets.Scripts.Controllers;
using UnityEngine;

namespace Assets.Scripts.UI
{
    /// <summary>
    /// Shown while the player sleeps; waking up gives the player the energy of the time slept.
    /// </summary>
    public class FellAsleepPanel : UIView
    {
        public GameObject WakeUpButton;
        protected bool OnBed;
        private float _sleepStartTime;

        public override void Init(GameManager gameManager)
        {
            base.Init(gameManager);
            _sleepStartTime = Time.time;
            UIEventListener.Get(WakeUpButton).onClick += WakeUp;
        }

        protected virtual void WakeUp(GameObject go)
        {
            TimeSpan timeSlept = TimeSpan.FromSeconds(Time.time - _sleepStartTime);
            _sleepStartTime = Time.time;
            GameManager.Player.RefreshPlayerEnergy(timeSlept, OnBed);
            // Too little sleep leaves the player asleep and the panel open.
            if (GameManager.Player.Energy > 5)
            {
                Destroy(gameObject);
            }
        }
    }
}
