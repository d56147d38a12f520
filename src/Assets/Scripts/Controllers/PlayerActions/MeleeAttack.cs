/*
 * Times a melee swing. Init resets the base timer and takes the duration from the AttackTime of
 * the item in the active quickslot of the scene's player. OnUpdate raises OnAttackTime once, when
 * half that duration has passed, and the base marks the action done at the full duration.
 */
using System;
using Assets.Scripts.Models;
using UnityEngine;

namespace Assets.Scripts.Controllers.PlayerActions
{
    /// <summary>
    /// A swing of the held item over its AttackTime; the blow lands half way through it.
    /// </summary>
    public class MeleeAttack : BasePlayerAction
    {
        private const float AttackMoment = 0.5f;
        private bool _attacked;

        public event Action OnAttackTime;

        public override void Init()
        {
            base.Init();
            _attacked = false;
            PlayerViewController player = UnityEngine.Object.FindObjectOfType<PlayerViewController>();
            ItemHolder held = player.QuickslotsPanel.ActiveSlot.Item;
            // An AttackTime of 0 or less keeps the Duration the instance already has, 0.5 s unless
            // set before.
            if (held.Item.AttackTime > 0)
            {
                Duration = held.Item.AttackTime;
            }
        }

        public override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            // With an AttackTime of 1.2, the blow fires at 0.6 s and the action ends at 1.2 s.
            if (!_attacked && ElapsedTime >= Duration * AttackMoment)
            {
                _attacked = true;
                if (OnAttackTime != null)
                {
                    OnAttackTime();
                }
            }
        }
    }
}
