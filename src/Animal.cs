/*
 * Drives a wandering animal each frame: it idles, walks to random points inside its habitat, runs
 * when a fear value climbs near the player, and becomes a loot box when killed. Start caches the
 * transform and Animator and then calls the virtual Init. After that, Update hands each frame to
 * OnUpdate until IsDead is set. OnUpdate refreshes distance and fear and picks the state, then
 * either calls UpdateTargetPoint for a new goal or CalculateMovement to step toward it. Hit lowers
 * Health, and at zero or below it fires the death animation and OnDeath, which adds the reward and
 * bumps an achievement counter.
 */
using System.Collections.Generic;
using Assets.Scripts.Models;
using Assets.Scripts.Models.Items;
using UnityEngine;


/// <summary>
/// States that OnUpdate switches between; Animal itself never enters Attack, while Predator does.
/// </summary>
public enum AnimalState
{
    Idle,
    Walk,
    Run,
    Attack
}

public class Animal : MonoBehaviour
{
    public PlayerViewController Player;
    public AnimalHabitatController Habitat;
    /// <summary>
    /// Kept squared so comparisons need no square root; the threshold 100 used below means 10 world
    /// units.
    /// </summary>
    public float SqrDistanceToPlayer { get; protected set; }
    public string AnimalName;
    public float WalkSpeed;
    public float RunSpeed;
    public float AnimalHeight;
    public float Health;
    public bool IsDead { get; protected set; }
    public AudioSource AudioSoure;
    public string DeadSound;
    protected List<string> AnimationStates = new List<string>();
    protected AnimalState CurrentState;
    /// <summary>
    /// Fear rises about one per second while the player is near, up to MaxFearAmount, and decays
    /// about one per second otherwise; above AffraidFearAmount the animal runs.
    /// </summary>
    protected float FearAmount;
    protected float AffraidFearAmount;
    protected float MaxFearAmount;
    protected Animator AnimatorContr;

    protected Transform CachedTransform;
    protected Vector3 TargetPoint;
    protected Vector3 CurrentPoint;
    protected Vector3 MoveDirection;
    protected Quaternion FromRotation;
    protected Quaternion ToRotation;
    protected float MoveSpeed;
    /// <summary>
    /// Seconds since the current target was picked; it also serves as the Lerp factor, so a turn
    /// takes one second.
    /// </summary>
    protected float RotationTime;
    protected float CurrentIdleTime;
    
    void Start ()
	{
        CachedTransform = transform;
	    CurrentPoint = CachedTransform.localPosition;
	    TargetPoint = CurrentPoint;
        MoveSpeed = WalkSpeed;
	    AnimatorContr = GetComponent<Animator>();
	    SqrDistanceToPlayer = 1000;
        // Init comes after AnimatorContr is set because it triggers an animation through
        // SetAnimationState.
        Init();
	}

    protected virtual void Init()
    {
        // These are the trigger names SetAnimationState resets; a subclass that adds triggers must
        // list them here, as Predator does with Attack.
        AnimationStates = new List<string> { "Idle", "Walk", "Run", "Death" };
        SetAnimationState(AnimationStates[0]);
        // Seven seconds of idling before the first walk.
        CurrentIdleTime = 7f;
        CurrentState = AnimalState.Idle;
        FearAmount = 0f;
        AffraidFearAmount = 1f;
        MaxFearAmount = 2f;
    }

    void Update ()
	{
        if(IsDead)
            return;
        OnUpdate();
	}

    public virtual void Hit(ItemBase weapon)
    {
        if (IsDead)
            return;

        // For example, Health 30 hit by a weapon with 30 DamagePoints drops to 0, which counts as
        // dead.
        Health -= weapon.DamagePoints;
        if (Health <= 0)
        {
            IsDead = true;
            SetAnimationState("Death");
            OnDeath();
        }
        // Fear jumps by 4 even on the killing blow; a living animal at 4 keeps running about three
        // seconds after the player leaves range, since fear falls one per second to the threshold
        // of 1.
        FearAmount += 4f;
    }

    protected void OnDeath()
    {
        // The loot box goes on the first collider found on this object or its children; with none,
        // no reward is made.
        var deadCollider = GetComponentInChildren<Collider>();
        if (deadCollider != null)
        {
            SetDeadReward(deadCollider);
        }
        if (!string.IsNullOrEmpty(DeadSound))
            Player.GameManager.SoundManager.PlaySound(DeadSound, AudioSoure);

        // Each matching name bumps its own achievement by one; any other name bumps none.
        if (AnimalName == "Deer")
            Player.GameManager.GooglePlayServicesController.Achievements.IncrementBeginnerHunter(1);
        else if(AnimalName == "Boar")
            Player.GameManager.GooglePlayServicesController.Achievements.IncrementHunter(1);
        else if(AnimalName == "Bear")
            Player.GameManager.GooglePlayServicesController.Achievements.IncrementProfessionalHunter(1);
        else if(AnimalName == "Rabbit")
            Player.GameManager.GooglePlayServicesController.Achievements.IncrementRabbitLower(1);
    }
    protected virtual void SetDeadReward(Collider colliderObj)
    {
        var inventory = colliderObj.gameObject.AddComponent<InventoryBox>();
        inventory.MaxSlots = 8;
        inventory.InitialItems = new Dictionary<string, int>();
        // Unity's integer Random.Range excludes the upper bound, so this gives 2–7 Meat, 4–7 Cloth
        // and 5–11 Jir.
        inventory.InitialItems["Meat"] = Random.Range(2, 8);
        inventory.InitialItems["Cloth"] = Random.Range(4, 8);
        inventory.InitialItems["Jir"] = Random.Range(5, 12);
        inventory.Name = AnimalName;
        inventory.Init(Player.GameManager);
        inventory.Undestroyable = true;
    }

    protected void UpdateSqrDistanceToPlayer()
    {
        SqrDistanceToPlayer = (CachedTransform.localPosition - Player.transform.localPosition).sqrMagnitude;
    }
    protected virtual void OnUpdate()
    {
        if (!IsDead)
        {
            UpdateSqrDistanceToPlayer();
        }

        // Blowing away from the player
        if (SqrDistanceToPlayer < 100)
        {
            // Within 10 units the player is told about this animal and fear climbs, so about a
            // second nearby is enough to start a flight.
            Player.UpdateNearAnimal(SqrDistanceToPlayer, this);
            if (FearAmount < MaxFearAmount)
                FearAmount += Time.deltaTime;
        }
        else if (FearAmount > 0)
        {
            FearAmount -= Time.deltaTime;
        }

        // Crossing the threshold switches to Run once; dropping back below it ends the run in Idle
        // with a fresh 7-second wait.
        if (FearAmount > AffraidFearAmount)
        {
            if (CurrentState != AnimalState.Run)
            {
                CurrentState = AnimalState.Run;
                MoveSpeed = RunSpeed;
                SetAnimationState("Run");
            }
        }
        else if (CurrentState == AnimalState.Run)
        {
            CurrentState = AnimalState.Idle;
            MoveSpeed = WalkSpeed;
            CurrentIdleTime = 7f;
            SetAnimationState("Idle");
        }

        // Within 10 units of the target counts as arrived; the vertical gap between the target
        // (terrain minus 0.1) and the animal (terrain plus AnimalHeight) is part of this distance.
        if ((TargetPoint - CurrentPoint).sqrMagnitude < 100)
        {
            // If animal run from player
            if (CurrentState == AnimalState.Run)
            {
                // A running animal never stops at its target: it picks the next one at once and
                // zeroes the idle timer.
                UpdateTargetPoint();
                CurrentIdleTime = 0f;
                SetAnimationState("Run");
                return;
            }
            // Walking state end
            if (CurrentState == AnimalState.Walk)
            {
                SetAnimationState("Idle");
                CurrentState = AnimalState.Idle;
                return;
            }
            // Idle state end
            if (CurrentState == AnimalState.Idle)
            {
                if (CurrentIdleTime > 0)
                {
                    CurrentIdleTime -= Time.deltaTime;
                }
                else
                {
                    UpdateTargetPoint();
                    CurrentIdleTime = 7f;
                    SetAnimationState("Walk");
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
                // Idling away from the target means waiting out the timer without moving, then
                // setting off at walking speed.
                if (CurrentIdleTime > 0)
                {
                    CurrentIdleTime -= Time.deltaTime;
                    return;
                }
                else
                {
                    UpdateTargetPoint();
                    CurrentIdleTime = 7f;
                    MoveSpeed = WalkSpeed;
                    SetAnimationState("Walk");
                    CurrentState = AnimalState.Walk;
                    return;
                }
            }
            // Move to target point
            CalculateMovement();
        }
    }

    private void CalculateMovement()
    {
        // RotationTime counts seconds, so the turn from FromRotation to ToRotation ends after one
        // second and the rotation is then left alone.
        if (RotationTime < 1)
        {
            CachedTransform.localRotation = Quaternion.Lerp(FromRotation, ToRotation, RotationTime);
            RotationTime += Time.deltaTime;
        }
        // The direction is fixed when the target is picked, so the path is a straight line and
        // only the height follows the terrain.
        CurrentPoint += MoveDirection*MoveSpeed*Time.deltaTime;
        CurrentPoint.y = Terrain.activeTerrain.SampleHeight(CurrentPoint) + AnimalHeight;
        CachedTransform.localPosition = CurrentPoint;
    }

    protected virtual void UpdateTargetPoint()
    {
        var placementRect = Habitat.transform;
        var placementRectPosition = placementRect.position;
        // The target is a random offset of up to half the habitat's scale on X and Z around the
        // habitat's position.
        TargetPoint = placementRectPosition + new Vector3(Random.Range(placementRect.localScale.x/2, -placementRect.localScale.x/2), 0, Random.Range(placementRect.localScale.z / 2, -placementRect.localScale.z / 2));
        TargetPoint.y = Terrain.activeTerrain.SampleHeight(TargetPoint);

        TargetPoint.y -= 0.1f;
        FromRotation = transform.localRotation;
        // The direction and both rotations are captured here for CalculateMovement, and resetting
        // RotationTime restarts the one-second turn.
        MoveDirection = (TargetPoint - CurrentPoint).normalized;
        ToRotation = Quaternion.LookRotation(MoveDirection);
        RotationTime = 0;
    }

    protected void SetAnimationState(string animState)
    {
        // Every known trigger is reset first, so a trigger the Animator has not consumed yet can't
        // fire after this one.
        foreach (var state in AnimationStates)
        {
            AnimatorContr.ResetTrigger(state);
        }
        AnimatorContr.SetTrigger(animState);
    }
}
