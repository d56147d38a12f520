/*
 * Turns the wandering animal into one that hunts the player: rising fear here means aggression, so
 * above the threshold the predator targets the player's position instead of a habitat point.
 * OnUpdate measures distance, updates fear through CalculateFearAmount and switches between Run
 * and Idle. Inside the attack radius it chases, then calls DamagePlayer, which deals damage once
 * per DamageAnimTime cycle. Being hit raises fear sharply and widens the attack radius until the
 * next close pass.
 */
using System.Collections.Generic;
using Assets.Scripts.Controllers;
using Assets.Scripts.Models;
using Assets.Scripts.Models.Items;
using UnityEngine;

public class Predator : Animal
{
    public float DamagePerSec;
    public float DamageAnimTime;
    public string AttackSound;

    private float _damageTimer;
    private float _sqrDistToTarget;
    private bool _attackInProgress;
    /// <summary>
    /// Squared attack radius: 400 means 20 world units.
    /// </summary>
    private float _defaultDistanceToAttack = 20 * 20;
    private float _currentDistanceToAttack;
    private GameManager _gameManager;

    protected override void Init()
    {
        AnimationStates = new List<string> { "Idle", "Walk", "Run", "Death", "Attack" };
        SetAnimationState(AnimationStates[0]);
        CurrentIdleTime = 7f;
        CurrentState = AnimalState.Idle;
        FearAmount = 0f;
        AffraidFearAmount = 1f;
        MaxFearAmount = 2f;
        _currentDistanceToAttack = _defaultDistanceToAttack;
        // Looked up by GameObject name, so the scene needs an object called GameManager that
        // carries that component.
        _gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    protected override void OnUpdate()
    {
        if (!IsDead)
        {
            UpdateSqrDistanceToPlayer();
            // A squared distance of 64 means the player is told about the predator within 8 units.
            if (SqrDistanceToPlayer < 8 * 8)
            {
                // Notify player that there is an animal near
                Player.UpdateNearAnimal(SqrDistanceToPlayer, this);
            }
        }

        CalculateFearAmount();

        var afraid = FearAmount > AffraidFearAmount;

        // TargetPoint is the player's position only while hunting.
        _sqrDistToTarget = (TargetPoint - CurrentPoint).sqrMagnitude;

         // _sqrDistToTarget was taken before any retargeting this frame, so the checks below use
         // the previous target.
         if (afraid)
        {
            // The chase starts only when the target is more than about 2.8 units away, because 8
            // is a squared distance throughout this class.
            if (CurrentState != AnimalState.Run && _sqrDistToTarget > 8f)
            {
                UpdateTargetPoint();
                CurrentState = AnimalState.Run;
                MoveSpeed = RunSpeed;
                SetAnimationState(AnimationStates[2]);
            }
        }
        else 
        {
            // Calming down ends the run in Idle with a 7-second wait, picks a habitat point, and
            // snaps to face it instead of turning over a second.
            if (CurrentState == AnimalState.Run)
            {
                CurrentState = AnimalState.Idle;
                MoveSpeed = WalkSpeed;
                CurrentIdleTime = 7f;
                SetAnimationState(AnimationStates[0]);
                UpdateTargetPoint();
                CachedTransform.localRotation = ToRotation;
            }
        }

        // This is the attack radius, 20 units by default or far wider right after a hit; the wider
        // radius falls back to the default on the first frame inside it.
        if (_sqrDistToTarget < _currentDistanceToAttack )
        {
            // Set default distance to attack (not attacked)
            _currentDistanceToAttack = _defaultDistanceToAttack;

            // Run to attack player
            if (afraid)
            {
                // While aggressive, the target is re-aimed at the player every frame. Beyond about
                // 2.8 units and with no swing under way, the predator closes in and keeps the
                // damage timer full; otherwise it attacks.
                UpdateTargetPoint();
                if (_sqrDistToTarget > 8f && !_attackInProgress)
                {
                    CalculateMovement();
                    _damageTimer = DamageAnimTime;
                }
                else
                {
                    // Attack player
                    DamagePlayer();
                }
                CachedTransform.localRotation = ToRotation;
            }
            // Walking state end
            else if (CurrentState == AnimalState.Walk)
            {
                SetAnimationState(AnimationStates[0]);
                CurrentState = AnimalState.Idle;
            }
            // Idle state end
            else if (CurrentState == AnimalState.Idle)
            {
                if (CurrentIdleTime > 0)
                {
                    CurrentIdleTime -= Time.deltaTime;
                }
                else
                {
                    UpdateTargetPoint();
                    CurrentIdleTime = 7f;
                    SetAnimationState(AnimationStates[1]);
                    CurrentState = AnimalState.Walk;
                    return;
                }
            }
        }
        else
        {
            // Idle state
            if (CurrentState == AnimalState.Idle)
            {
                if (CurrentIdleTime > 0)
                {
                    CurrentIdleTime -= Time.deltaTime;
                    return;
                }
                else
                {
                    UpdateTargetPoint();
                    CurrentIdleTime = 7f;
                    SetAnimationState(AnimationStates[1]);
                    CurrentState = AnimalState.Walk;
                    return;
                }
            }
            // Move to target point
            CalculateMovement();
        }
    }

    public override void Hit(ItemBase weapon)
    {
        base.Hit(weapon);
        // Adds 10 on top of the base 4, so from calm fear reaches about 14 and then takes about 13
        // seconds to fall back to 1 once the player is beyond 10 units.
        FearAmount += 10f;
        // A squared radius of 20000 is about 141 units, so a hit predator attacks from much
        // farther away until the radius resets.
        _currentDistanceToAttack = 20000f;
    }

    protected override void UpdateTargetPoint()
    {
        // Predator hunt player
        if (Player.Health > 0f && FearAmount > AffraidFearAmount)
        {
            // Hunting needs a living player; otherwise the base method picks a random habitat
            // point.
            var playerPos = Player.transform.localPosition;
            TargetPoint = new Vector3(playerPos.x, 0f, playerPos.z);
            TargetPoint.y = Terrain.activeTerrain.SampleHeight(TargetPoint);

            TargetPoint.y -= 0.1f;
            FromRotation = transform.localRotation;
            MoveDirection = (TargetPoint - CurrentPoint).normalized;
            ToRotation = Quaternion.LookRotation(MoveDirection);
            RotationTime = 0;
        }
        // Peaceful option
        else
        {
            base.UpdateTargetPoint();
        }
    }

    private void CalculateFearAmount()
    {
        if (Player == null)
        {
            // Without a player, the predator is moved to the origin and fear is left unchanged.
            Debug.LogWarning("_player not defined");
            transform.localPosition = Vector3.zero;
            return;    
        }
        // Hunt player on dash
        if (Player.Health > 0f && (CachedTransform.localPosition - Player.transform.localPosition).sqrMagnitude < 10*10)
        {
            // Within 10 units of a living player, fear climbs about one per second toward
            // MaxFearAmount, so about a second close by makes the predator aggressive.
            if (FearAmount < MaxFearAmount)
                FearAmount += Time.deltaTime;
        }
        else if (FearAmount > 0)
        {
            FearAmount -= Time.deltaTime;
        }
    }

    private void CalculateMovement()
    {
        // A copy of Animal's private CalculateMovement, which a subclass can't call.
        if (RotationTime < 1)
        {
            CachedTransform.localRotation = Quaternion.Lerp(FromRotation, ToRotation, RotationTime);
            RotationTime += Time.deltaTime;
        }
        CurrentPoint += MoveDirection * MoveSpeed * Time.deltaTime;
        CurrentPoint.y = Terrain.activeTerrain.SampleHeight(CurrentPoint) + AnimalHeight;
        CachedTransform.localPosition = CurrentPoint;
    }

    protected override void SetDeadReward(Collider colliderObj)
    {
        var inventory = colliderObj.gameObject.AddComponent<InventoryBox>();
        inventory.MaxSlots = 8;
        inventory.InitialItems = new Dictionary<string, int>();
        // Gives Meat 5–7, Cloth 14–17 and Jir 8–19, since the upper bounds are exclusive.
        inventory.InitialItems["Meat"] = Random.Range(5, 8);
        inventory.InitialItems["Cloth"] = Random.Range(14, 18);
        inventory.InitialItems["Jir"] = Random.Range(8, 20);
        inventory.Name = AnimalName;
        inventory.Init(Player.GameManager);
        inventory.Undestroyable = true;
    }

    private void DamagePlayer()
    {
        UpdateTargetPoint();
        CachedTransform.localRotation = ToRotation;
        // Set attacking
        if (CurrentState != AnimalState.Attack)
        {
            CurrentState = AnimalState.Attack;
            SetAnimationState("Attack");
            _attackInProgress = true;
        }
        // Wait before Damage finish
        if (_damageTimer < DamageAnimTime - 0.005f)
            _attackInProgress = true;

        // The timer counts down from DamageAnimTime; once it has started, _attackInProgress stays
        // true, so OnUpdate doesn't resume chasing mid-swing.
        _damageTimer -= Time.deltaTime;
        if (_damageTimer <= 0)
        {
            _damageTimer = DamageAnimTime;
            if (!string.IsNullOrEmpty(AttackSound))
                _gameManager.SoundManager.PlaySound(AttackSound);

            // Damage lands only if the player is still within about 2.8 units when the cycle ends,
            // so DamagePerSec is dealt once per DamageAnimTime, after which chasing can resume.
            if(_sqrDistToTarget < 8f)
                Player.MakeDamage(DamagePerSec);
            _attackInProgress = false;
        }
    }
}
