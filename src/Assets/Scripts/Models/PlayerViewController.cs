/*
 * Runs the local player in a survival game: it sets up the HUD and inventory panels, drains and
 * restores survival stats every frame, turns HUD buttons and keyboard input into actions, handles
 * attacks, item use, mining and construction placement, and relays the player's state to
 * multiplayer opponents. Init must run first, because OnUpdate does nothing until it sets
 * _initialized. Each frame, OnUpdate runs a fixed sequence that can stop early: multiplayer sync,
 * a sleep check, stat drain, death and fall-asleep checks, proximity bookkeeping, the current
 * action, input, and construction preview. Most methods share the active quickslot, the hand,
 * ground-placement and construction template objects, and the single running player action.
 * Received network updates reach opponent views through a dictionary keyed by participant id.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Assets.Scripts.Controllers;
using Assets.Scripts.Controllers.PlayerActions;
using Assets.Scripts.Controllers.World;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.ItemEffects;
using Assets.Scripts.Models.Items.Weapon;
using Assets.Scripts.Models.Items.Recipes;
using Assets.Scripts.UI;
using Assets.Scripts.UI.HUD;
using Assets.Scripts.UI.InventoryControllers;
using UnityEngine;
using Animation = UnityEngine.Animation;
using Assets.Scripts.Controllers.CraftResources;
using Assets.Scripts.Models.Interactive;
using Assets.Scripts.Models.MapConstructions;
using GooglePlayGames.BasicApi.Multiplayer;
using Assets.Scripts.Multiplayer;
using Assets.Scripts.Models.MultiplayerWorld;


namespace Assets.Scripts.Models
{
	/// <summary>
	/// Local player character; it also acts as the multiplayer update listener, so received
	/// position, animation and action messages are routed through the callbacks near the end of
	/// this class.
	/// </summary>
	public class PlayerViewController : Character, MPUpdateListener
	{
		/// <summary>
		/// Seconds the use button must be held to count as a long press, which grabs. A shorter
		/// hold counts as a tap, which uses. For example, a 0.4 s hold fills the HUD gauge to 0.4
		/// and is treated as a click on release.
		/// </summary>
		private const float UseButtonPressTreshold = 1.0f;

		public GameManager GameManager { get; private set; }
		/// <summary>
		/// Created in Init with this object set as its UpdateListener, so network callbacks land on
		/// this class.
		/// </summary>
		public MultiplayerController LocalMultiplayerController { get; private set; }

		public FpsControls MoveController { get; private set; }
		/// <summary>
		/// Its bounds are the hit volume for melee: OnMeleeAttack only damages a target whose
		/// collider bounds intersect these. Init also reads WeaponInteractionPoint from it.
		/// </summary>
		public BoxCollider HandWeaponContactPoint;
		public WeaponInteractionPoint WeaponInteractionPoint { get; private set; }

		/// <summary>
		/// Instantiated once for each remote participant in SetupMultiplayerGame.
		/// </summary>
		public GameObject OpponentPrefab;

		/// <summary>
		/// Fallback anchor for the construction preview when the ray does not find a usable
		/// surface, and the parent of the ground-placement template.
		/// </summary>
		public GameObject DropObjectSpawnPlace;

		/// <summary>
		/// Parent for in-hand prefabs other than the bow. BowPlacer holds the bow, and
		/// BowPlacerAnimation is the clip played when it fires.
		/// </summary>
		public GameObject WeaponPlacer;
		public GameObject BowPlacer;
		public Animation BowPlacerAnimation;
		public Animator HandsAnimator;

		/// <summary>
		/// Added to this GameObject the first time Space is pressed, and reused after that.
		/// </summary>
		private KeyboardInputController _keyboardInputController;
		/// <summary>
		/// Handle to the running blood coroutine, kept so a new hit can stop the old fade before
		/// starting another.
		/// </summary>
		private Coroutine _bloodAnimationCoroutine;

		public EquipmentPanel EquipmentPanel { get; private set; }
		public InventoryPanel InventoryPanel { get; private set; }
		public InventoryPanel InventoryBoxPanel { get; private set; }
		public QuickslotsPanel QuickslotsPanel { get; private set; }
		public PlayerMainHUD MainHud { get; private set; }

		/// <summary>
		/// Once true, OnUpdate returns at once every frame, so no stats, input or multiplayer
		/// updates run.
		/// </summary>
		public bool IsDead { get; private set; }
		/// <summary>
		/// While true, OnUpdate idles after the multiplayer update until Energy rises above 5.
		/// </summary>
		public bool IsSleeping { get; private set; }

		public bool IsConstructionMode { get; private set; }

		/// <summary>
		/// Extra vertical offset added to the snapped foundation height, both in the preview and at
		/// placement, so the two stay in line. Init resets it to 0.
		/// </summary>
		public float ConstructionHeightMod = 0.0f;

		public AudioClip HurtSound;

		/// <summary>
		/// Interactive object whose Use call succeeded; the next use click calls Use on it again
		/// and clears it.
		/// </summary>
		private IBaseInteractive _currentUsableObj;
		/// <summary>
		/// Object currently grabbed through a long press; the next click or long press places it
		/// and clears this.
		/// </summary>
		private IMoveable _currentMoveableObj;
		/// <summary>
		/// Set by the HUD through UseButtonPressed. CheckUseButton measures the hold in
		/// _useButtonPressTime and uses it to tell a tap from a long press.
		/// </summary>
		private bool _useButtonPressed;
		private float _useButtonPressTime;

		/// <summary>
		/// Read by CheckConstructionTemplateUpdate: the preview follows the crosshair only while
		/// this is a ConstructionItem.
		/// </summary>
		public ItemBase PrevSelectedItem;

		/// <summary>
		/// Only one player action runs at a time. AttackButtonClicked ignores input while this is
		/// set, and UpdatePlayerActions clears it once the action reports IsDone.
		/// </summary>
		private BasePlayerAction _currentPlayerAction;

		/// <summary>
		/// Starts at DateTime's default, so the first Respawn call is always past the 120 s
		/// cooldown.
		/// </summary>
		private DateTime _lastRespawnTime;

		private bool _initialized;

		public bool IsUnderWater { get; set; }

		/// <summary>
		/// BowAttack fires only while this is false and sets it to true.
		/// </summary>
		public bool AttackPlayed { get; set; }

		/// <summary>
		/// True while ShowDamageEffectAnimation is running. ShowDamageEffect and StopDamageEffect
		/// check it before stopping the coroutine.
		/// </summary>
		public bool BloodAnimationPlayed { get; set; }

		// ============ MULTIPLAYER VARS ==================
		public bool MultiplayerReady { get; private set; }
		/// <summary>
		/// Auto-aim target. UpdateNearAnimal sets it when it is empty, and UpdateAutoAim drops it.
		/// </summary>
		public Animal _nearAnimal;
		public bool AutoAimMode;
		/// <summary>
		/// Nearby pickup candidate. UpdateNearWorldItem sets it and UpdateGetItem drops it once it
		/// is out of range.
		/// </summary>
		public WorldItem _nearWorldItem;
		/// <summary>
		/// Camera on the FpsControls camera pivot; Colt shots are cast from its viewport centre.
		/// </summary>
		private Camera _playerCamera;

		/// <summary>
		/// Filled by SetupMultiplayerGame; used there to skip creating an opponent for this player.
		/// </summary>
		public string MyParticipantId;
		/// <summary>
		/// Null until SetupMultiplayerGame runs. DoMultiplayerUpdate treats null as "setup not done
		/// yet", so setup happens once per game.
		/// </summary>
		private Dictionary<string, OpponentViewController> _opponentScripts;
		/// <summary>
		/// Last animation state; UpdateMovementAnimation sends it to the other players as an int.
		/// </summary>
		private PlayerAnimationType _currentAnimationType;
		// ===============================================


		// construction
		private float _raycastTimer = 1.0f;

		/// <summary>
		/// Spawners scanned by OnMeleeAttack for contact with the weapon. The first one whose box
		/// intersects HandWeaponContactPoint is mined.
		/// </summary>
		public List<CraftResourceSpawner> NearResourceSpawners = new List<CraftResourceSpawner>();

		/// <summary>
		/// Order matters: GameManager is assigned before base.Init receives it, the inventory
		/// exists before panels bind to it, and _initialized is set last, so OnUpdate skips frames
		/// until everything here is ready.
		/// </summary>
		public override void Init(GameManager gameManager = null)
		{
			GameManager = gameManager;
			base.Init(GameManager);

			// multiplayer
			_playerCamera = gameObject.GetComponent<FpsControls>().CameraPivot.gameObject.GetComponent<Camera>();

			// The listener is assigned right away, so updates received before setup still reach
			// this object. SetupMultiplayerGame assigns it again.
			LocalMultiplayerController = new MultiplayerController(GameManager);
			LocalMultiplayerController.UpdateListener = this;
			// multiplayer

			Inventory = new Inventory();
			// Inventory must be initialized before QuickslotsPanel and InventoryPanel receive it
			// below.
			Inventory.Init();

			// The HUD is built from a prefab under the first UIRoot, and the quickslot bar is
			// taken from among its children instead of being loaded on its own.
			MainHud = GameManager.ResourcesManager.AddChild(UIRoot.list[0].gameObject, GameResourcesPaths.MainHudPrefab).GetComponent<PlayerMainHUD>();
			MainHud.Init(GameManager, this);
			QuickslotsPanel = MainHud.GetComponentInChildren<QuickslotsPanel>();
		    QuickslotsPanel.Init(GameManager);
			QuickslotsPanel.SetInventory(Inventory);


			// Each panel is created by showing it, then initialized and hidden, so it exists but
			// stays invisible until its button is pressed.
			InventoryPanel = GameManager.DisplayManager.ShowView(GameResourcesPaths.InventoryPanelPrefab) as InventoryPanel;
			InventoryPanel.Init(GameManager);
			InventoryPanel.SetInventory(Inventory);
			InventoryPanel.Hide();

			// The box panel gets no inventory here; UseButtonClicked assigns the opened box's
			// inventory each time.
			InventoryBoxPanel = GameManager.DisplayManager.ShowView(GameResourcesPaths.InventoryBoxPanelPrefab) as InventoryPanel;
			InventoryBoxPanel.Init(GameManager);
			InventoryBoxPanel.Hide();

			EquipmentPanel = GameManager.DisplayManager.ShowView(GameResourcesPaths.EquipmentPanelPrefab) as EquipmentPanel;
			EquipmentPanel.Init(GameManager);
			EquipmentPanel.Hide();

			MoveController = GetComponent<FpsControls>();

			// WeaponInteractionPoint emits the sawdust and blood effects on melee hits.
			WeaponInteractionPoint = HandWeaponContactPoint.GetComponent<WeaponInteractionPoint>();

			// IsConstructionMode is still false here, so every registered foundation controller
			// starts outside construction mode.
			EnableConstructionMode(IsConstructionMode);
	        ConstructionHeightMod = 0;

			_currentAnimationType = PlayerAnimationType.Idle;

			// Set last so a frame that comes in mid-setup cannot reach HUD or panel references
			// that are still null.
			_initialized = true;
		}

		/// <summary>
		/// Each worn boots, vest, hat or pants item whose effect is a damage resistance lowers the
		/// percentage of damage taken by its EffectPoints, starting from 100. Example: boots 10 and
		/// vest 20 give resistance 70, so 50 damage removes 35 health.
		/// </summary>
		public void MakeDamage(float damage)
		{
			float resistance = 100;
			if (Inventory.BootsSlot != null && Inventory.BootsSlot.Item != null && Inventory.BootsSlot.Item.ItemEffect is ItemEffectDamageResistance)
			{
				resistance -= Inventory.BootsSlot.Item.ItemEffect.EffectPoints;
			}
			if (Inventory.VestSlot != null && Inventory.VestSlot.Item != null && Inventory.VestSlot.Item.ItemEffect is ItemEffectDamageResistance)
			{
				resistance -= Inventory.VestSlot.Item.ItemEffect.EffectPoints;
			}
			if (Inventory.HatSlot != null && Inventory.HatSlot.Item != null && Inventory.HatSlot.Item.ItemEffect is ItemEffectDamageResistance)
			{
				resistance -= Inventory.HatSlot.Item.ItemEffect.EffectPoints;
			}
			if (Inventory.PantsSlot != null && Inventory.PantsSlot.Item != null && Inventory.PantsSlot.Item.ItemEffect is ItemEffectDamageResistance)
			{
				resistance -= Inventory.PantsSlot.Item.ItemEffect.EffectPoints;
			}

			// resistance is a percentage, hence the 0.01 factor. The blood effect plays whatever
			// the result.
			Health = Health - (damage*resistance*0.01f);
			ShowDamageEffect();
		}

		/// <summary>
		/// If a fade is already running it is stopped first, so repeated hits restart the flash
		/// from zero alpha instead of running two tweens on the same sprite.
		/// </summary>
		public void ShowDamageEffect()
		{
			if (BloodAnimationPlayed && _bloodAnimationCoroutine != null)
			{
				BloodAnimationPlayed = false;
				StopCoroutine(_bloodAnimationCoroutine);
			}

			_bloodAnimationCoroutine = StartCoroutine(ShowDamageEffectAnimation());
		}

		/// <summary>
		/// Halts a running blood fade. It does nothing when no fade is in progress.
		/// </summary>
		public void StopDamageEffect()
		{
			if (BloodAnimationPlayed && _bloodAnimationCoroutine != null)
			{
				BloodAnimationPlayed = false;
				StopCoroutine(_bloodAnimationCoroutine);
			}
		}
		
		/// <summary>
		/// Plays the hurt sound, shows the blood sprite, fades it in over 0.2 s and out over 0.4 s,
		/// then hides it. The whole effect takes about 0.6 s.
		/// </summary>
		private IEnumerator ShowDamageEffectAnimation()
		{
			BloodAnimationPlayed = true;
			GameManager.SoundManager.PlaySound("player_hurt");
			if (!MainHud.BloodEffectSprite.gameObject.activeSelf)
			{
				MainHud.BloodEffectSprite.gameObject.SetActive(true);
			}

			UISprite blood = MainHud.BloodEffectSprite;
			blood.alpha = 0;

			TweenAlpha.Begin(blood.gameObject, 0.2f, 1);
			yield return new WaitForSeconds(0.2f);
			TweenAlpha.Begin(blood.gameObject, 0.4f, 0);
			yield return new WaitForSeconds(0.4f);
			
			MainHud.BloodEffectSprite.gameObject.SetActive(false);

			BloodAnimationPlayed = false;
		}
		
		/// <summary>
		/// Adds energy for time spent away. The base rate of 1/36 per second restores 100 in 3600
		/// s, and a bed doubles it. Example: 900 s off-bed gives +25; 900 s on a bed gives +50. The
		/// result is capped at 100.
		/// </summary>
		public void RefreshPlayerEnergy(TimeSpan timeSinceLastLogout, bool onBed)
		{
			float energyPerSecond = (1.0f / 36.0f); // 1 hour - 100 %
			if (onBed)
			{
				energyPerSecond *= 2.0f;
			}
			Energy = Energy + (float)timeSinceLastLogout.TotalSeconds * (energyPerSecond);
			if (Energy > 100)
			{
				Energy = 100;
			}

			// The localized format string receives days, hours and minutes of the elapsed span, in
			// that order.
			string log = String.Format(Localization.Get("fell_asleep_time"), timeSinceLastLogout.Days,
			                           timeSinceLastLogout.Hours, timeSinceLastLogout.Minutes);

			MainHud.InfoLog.ShowText(log);
		}

		protected override void OnUpdate(float deltaTime)
		{
			// Frames that arrive before Init finishes are ignored entirely.
			if (!_initialized)
			{
				return;
			}

			// A dead player sends no multiplayer position either, because this return comes before
			// the multiplayer step.
			if (IsDead)
			{
				return;
			}

			// multiplayer
			DoMultiplayerUpdate();
			// multiplayer
			
			if (CheckSleepCondition())
			{
				// While asleep, nothing below runs: stats don't drain and input is ignored.
				return;
			}

			// Base character update runs only for an awake, living player.
			base.OnUpdate(deltaTime);

			UpdateMainPlayerStats(deltaTime);

			// Checked right after the stat drain, so starvation, thirst or drowning damage from
			// this frame can end the update at once.
			if (CheckIfDead())
			{
				return;
			}

			// Only reached while alive; hitting zero energy switches to the sleep state and ends
			// this frame.
			if (CheckIfFellAsleep())
			{
				return;
			}

			// multiplayer
			if (AutoAimMode)
			{
				// Drops the auto-aim target when it has moved away or died.
				UpdateAutoAim();
			}

			// Drops the nearby pickup candidate once it is out of range.
			UpdateGetItem();
			// multiplayer

			UpdatePlayerActions();

			// Input is handled after the running action has advanced, so an attack started this
			// frame first updates next frame.
			CheckControls();
			CheckUseButton();

			// Refreshes the crosshair label about once per second, not every frame.
			CheckRaycastTimer( deltaTime );

			// The template is moved first; the mode sync then reacts to whether a template exists
			// at all.
			CheckConstructionTemplateUpdate();
			CheckConstructionModeUpdate();
		}

		/// <summary>
		/// Returns true to keep the player asleep. Because OnUpdate returns before the stat update
		/// while this is true, energy does not drain during sleep and has to be raised elsewhere,
		/// for instance by RefreshPlayerEnergy. Above 5 it wakes the player and restores the HUD
		/// and movement.
		/// </summary>
		private bool CheckSleepCondition()
		{
			if (IsSleeping)
			{
				if (Energy > 5)
				{
					IsSleeping = false;
					MainHud.gameObject.SetActive(true);
					MoveController.Locked = false;
				}
				else
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Advances the single running action with Time.deltaTime and forgets it once it reports
		/// IsDone, which frees AttackButtonClicked again.
		/// </summary>
		private void UpdatePlayerActions()
		{
			if (_currentPlayerAction != null)
			{
				_currentPlayerAction.OnUpdate(Time.deltaTime);
				if (_currentPlayerAction.IsDone)
				{
					_currentPlayerAction = null;
				}
			}
		}

		/// <summary>
		/// Per-second drain: energy 0.06 (100 to 0 in about 1667 s), hunger 0.02 (5000 s), thirst
		/// 0.035 (about 2857 s). A stat can dip slightly below 0 on one frame and is set to 0 on
		/// the next. Each stat at zero, and zero oxygen, subtracts health at its own base-class
		/// rate, and these penalties add up.
		/// </summary>
		private void UpdateMainPlayerStats(float deltaTime)
		{
			if (Energy > 0)
			{
				Energy -= Time.deltaTime*3/50;
			}
			else
			{
				Energy = 0;
			}

			if (Hunger > 0)
			{
				Hunger -= Time.deltaTime*1/50;
			}
			else
			{
				Hunger = 0;
			}

			if (Thirst > 0)
			{
				Thirst -= Time.deltaTime*7/200;
			}
			else
			{
				Thirst = 0;
			}

			// Uses <= 0, so a stat that dipped below zero this frame already costs health now.
			if (Hunger <= 0)
			{
				Health -= deltaTime*HungerLifeDecSpeed;
			}

			if (Thirst <= 0)
			{
				Health -= deltaTime*ThirstLifeDecSpeed;
			}

			if (O2Level <= 0)
			{
				Health -= deltaTime*O2LifeDecSpeed;
			}

			// Under water, oxygen falls 4 per second (100 to 0 in 25 s); out of water it recovers
			// 8 per second (0 to 100 in 12.5 s), clamped at 0 and 100.
			if (IsUnderWater)
			{
				if (O2Level > 0)
				{
					O2Level -= deltaTime*4.0f;
				}
				else
				{
					O2Level = 0;
				}
			}
			else
			{
				if (O2Level < 100)
				{
					O2Level += deltaTime*8.0f;
				}
				else
				{
					O2Level = 100;
				}
			}
		}

		/// <summary>
		/// On zero health: marks the player dead, destroys the HUD, locks movement and opens the
		/// after-death panel. IsDead then stops every later OnUpdate.
		/// </summary>
		private bool CheckIfDead()
		{
			if (Health <= 0)
			{
				// die
				IsDead = true;
				Destroy(MainHud.gameObject);
				MoveController.Locked = true;
				GameObject panel = Resources.Load<GameObject>("Prefabs/UI/AfterDeathPanel");
				UIView uiView = GameManager.DisplayManager.ShowView(panel);
				uiView.Init(GameManager);
				return true;
			}
			return false;
		}

		/// <summary>
		/// On zero energy: enters sleep, hides the HUD without destroying it, locks movement and
		/// opens the fell-asleep panel. CheckSleepCondition later undoes this.
		/// </summary>
		private bool CheckIfFellAsleep()
		{
			if (Energy <= 0)
			{
				IsSleeping = true;
				MainHud.gameObject.SetActive(false);
				MoveController.Locked = true;
				GameObject panel = Resources.Load<GameObject>("Prefabs/UI/FellAsleepPanel");
				UIView uiView = GameManager.DisplayManager.ShowView(panel);
				uiView.Init(GameManager);
				return true;
			}
			return false;
		}


		/// <summary>
		/// The first Space press switches to keyboard control and adds the keyboard component once.
		/// From then on it processes input every frame while KeyControls stays true.
		/// </summary>
		private void CheckControls()
		{
			if (Input.GetKeyDown(KeyCode.Space))
			{
				JumpButtonClicked(null);
				MoveController.KeyControls = true;
				if (_keyboardInputController == null)
				{
					_keyboardInputController = gameObject.AddComponent<KeyboardInputController>();
				}
			}

			if (MoveController.KeyControls && _keyboardInputController != null)
			{
				_keyboardInputController.ProcessInput(this);
			}

		}

		/// <summary>
		/// Toggles grabbing. If something is held, it is placed and the method returns false.
		/// Otherwise a 5-unit ray from the screen centre grabs the first IMoveable hit, if that
		/// object's Grab accepts this player.
		/// </summary>
		private bool GrabItem()
		{
			if (_currentMoveableObj != null)
			{
				_currentMoveableObj.Place();
				_currentMoveableObj = null;
				return false;
			}

			Ray vlRay = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0.0f));
			RaycastHit vlRaycast;
			if (Physics.Raycast(vlRay, out vlRaycast, 5.0f))
			{
				if (vlRaycast.collider != null)
				{
					MainHud.InteractionLabel.text = string.Empty;
					IMoveable moveable = vlRaycast.collider.gameObject.GetComponent<IMoveable>();
					if (moveable != null)
					{
						if (moveable.Grab(this))
						{
							_currentMoveableObj = moveable;
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Throttles the crosshair label to one 5-unit raycast per second. If one object has
		/// several components, a later match overwrites an earlier one, so an InventoryBox name
		/// wins over a WorldItem name, which wins over a spawner's resource type.
		/// </summary>
		private void CheckRaycastTimer(float deltaTime)
		{
			if (_raycastTimer < 0.0f)
			{
				Ray vlRay = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0.0f));
				RaycastHit vlRaycast;
				if (Physics.Raycast(vlRay, out vlRaycast, 5.0f))
				{
					if (vlRaycast.collider != null)
					{
						MainHud.InteractionLabel.text = string.Empty;
						CraftResourceSpawner craftResourceSpawner = vlRaycast.collider.gameObject.GetComponent<CraftResourceSpawner>();
						if (craftResourceSpawner != null)
						{
							MainHud.InteractionLabel.text = craftResourceSpawner.ResourceType.ToString();
						}
						WorldItem worldItem = vlRaycast.collider.gameObject.GetComponent<WorldItem>();
						if (worldItem != null)
						{
							// A world item with no localization key shows its raw ItemType.
							MainHud.InteractionLabel.text = string.IsNullOrEmpty(worldItem.LocalizationName) ? worldItem.ItemType : 
								Localization.Get(worldItem.LocalizationName);
						}

						InventoryBox inventoryBox = vlRaycast.collider.gameObject.GetComponent<InventoryBox>();
						if (inventoryBox != null)
						{
							MainHud.InteractionLabel.text = inventoryBox.Name;
						}
					}
					else
					{
						MainHud.InteractionLabel.text = string.Empty;
					}
				}
				else
				{
					MainHud.InteractionLabel.text = string.Empty;
				}

				// The timer resets only after a cast, so there is about one second between casts
				// whatever the hit result.
				_raycastTimer = 1.0f;
			}
			else
			{
				_raycastTimer -= deltaTime;
			}			
		}

		/// <summary>
		/// Moves the construction preview each frame. On terrain it snaps through GetConstrItemPos,
		/// floors Y, adds 2 and then ConstructionHeightMod; for example, a hit at y 13.7 with mod 0
		/// gives y 15. A box collider that is a socket of the same construction type snaps to the
		/// socket's position and rotation. Any other hit, or no hit, parks it at
		/// DropObjectSpawnPlace.
		/// </summary>
		private void CheckConstructionTemplateUpdate()
		{
			if (ConstructionTemplate != null)
			{
				if (PrevSelectedItem is ConstructionItem)
				{
					// if is coonstruction need to get position from raycast
					ConstructionItem constructionItem = PrevSelectedItem as ConstructionItem;
					Ray vlRay = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0.0f));
					RaycastHit vlRaycast;
					if (Physics.Raycast(vlRay, out vlRaycast, 5.0f))
					{
						BoxCollider boxCollider = vlRaycast.collider as BoxCollider;
						if (vlRaycast.collider is TerrainCollider)
						{
							ConstructionTemplate.transform.position = vlRaycast.point;

							Vector3 localPos = ConstructionTemplate.transform.localPosition;
							localPos = ConstructionManager.GetConstrItemPos(PrevSelectedItem as ConstructionItem, localPos);
							// The same floor, +2 and height-mod steps are repeated in
							// AttackButtonClicked for foundations, so the placed piece lands where
							// the preview was.
							localPos.y = Mathf.FloorToInt(localPos.y);

							localPos.y = localPos.y + 2.0f;
							localPos.y += ConstructionHeightMod;
							ConstructionTemplate.transform.localPosition = localPos;
						}
						else if (boxCollider != null)
						{
							ConstructionObjectPlaceController ocHandler = boxCollider.GetComponent<ConstructionObjectPlaceController>();
							if (ocHandler != null)
							{
								// A socket of another construction type leaves the template
								// wherever the previous frame put it.
								if (constructionItem.ConstructionType == ocHandler.ConstrObjType)
								{
									ConstructionTemplate.transform.position = ocHandler.transform.position;
									ConstructionTemplate.transform.localRotation = ocHandler.transform.localRotation;
								}
							}
							else
							{
								ConstructionTemplate.transform.position = DropObjectSpawnPlace.transform.position;
							}
						}
						else
						{
							ConstructionTemplate.transform.position = DropObjectSpawnPlace.transform.position;
						}
					}
					else
					{
						ConstructionTemplate.transform.position = DropObjectSpawnPlace.transform.position;
					}
				}
			}
		}

		/// <summary>
		/// Construction mode simply follows whether a template exists. EnableConstructionMode is
		/// called only when that changes, not every frame.
		/// </summary>
		private void CheckConstructionModeUpdate()
		{
			if (ConstructionTemplate != null)
			{
				if (!IsConstructionMode)
				{
					IsConstructionMode = true;
					EnableConstructionMode(IsConstructionMode);
				}
			}
			else
			{
				if (IsConstructionMode)
				{
					IsConstructionMode = false;
					EnableConstructionMode(IsConstructionMode);
				}
			}
		}
		
		/// <summary>
		/// While held, the press time grows and fills the gauge. Passing the threshold grabs and
		/// clears the pressed flag, and on the next frame the stored time is above the threshold,
		/// so no click fires. Releasing earlier fires a click. Either way the time is reset to 0.
		/// </summary>
		private void CheckUseButton()
		{
			if (_useButtonPressed)
			{
				_useButtonPressTime = _useButtonPressTime + Time.deltaTime;

				MainHud.UseButton.FillSprite.fillAmount = _useButtonPressTime/UseButtonPressTreshold;
				
				if (_useButtonPressTime > UseButtonPressTreshold)
				{
					GrabItem();
					MainHud.UseButton.FillSprite.fillAmount = 0;
					_useButtonPressed = false;
				}
			}
			else
			{
				if (_useButtonPressTime > 0)
				{
					if (_useButtonPressTime < UseButtonPressTreshold)
					{
						UseButtonClicked(null);
					}
					MainHud.UseButton.FillSprite.fillAmount = 0;
				}
				_useButtonPressTime = 0;
			}
		}

		/// <summary>
		/// HUD press/release callback; it only records the state, and CheckUseButton does the work
		/// on the next frame.
		/// </summary>
		public void UseButtonPressed(GameObject go, bool pressed)
		{
			_useButtonPressed = pressed;
		}

		/// <summary>
		/// Handles a tap in priority order: place a held object, reuse the last interactive, close
		/// an open box panel. Otherwise it casts a 5-unit ray: an interactive is used, a box opens
		/// the box panel, and a world item is picked up. Each early return means one tap does only
		/// one of these.
		/// </summary>
		public void UseButtonClicked(GameObject go)
		{
			if (_currentMoveableObj != null)
			{
				_currentMoveableObj.Place();
				_currentMoveableObj = null;
				return;
			}

			if (_currentUsableObj != null)
			{
				_currentUsableObj.Use();
				_currentUsableObj = null;
				return;
			}

			if (InventoryBoxPanel.IsShowing)
			{
				InventoryBoxPanel.Hide();
				return;
			}
			Ray vlRay = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0.0f));
			RaycastHit vlRaycast;
			if (Physics.Raycast(vlRay, out vlRaycast, 5.0f))
			{
				if (vlRaycast.collider != null)
				{
					IBaseInteractive interactive = vlRaycast.collider.gameObject.GetComponent<IBaseInteractive>();
					if (interactive != null)
					{
						// The failure text is read before Use runs; if the object gives none, a
						// generic "no skills" message is shown.
						string showText = interactive.IsNotUsingLocalization;
						if (!interactive.Use())
						{
							MainHud.InfoLog.ShowText(Localization.Get(showText ?? "ui-dont_have_skills_to_use"));
						}
						else
						{
							_currentUsableObj = interactive;
						}
						return;
					}
				}

				// An object with an InventoryBox and a WorldItem both would open the panel and
				// also be picked up in the same tap.
				InventoryBox inventoryBox = vlRaycast.collider.gameObject.GetComponent<InventoryBox>();
				if (inventoryBox != null)
				{
					InventoryBoxPanel.SetInventory(inventoryBox.GetInventory());
					InventoryBoxPanel.Show();
					InventoryBoxPanel.Refresh();
				}

				WorldItem worldItem = vlRaycast.collider.gameObject.GetComponent<WorldItem>();
				if (worldItem != null)
				{
					ItemHolder itemHolder = worldItem.Get();
					// If the inventory refuses the item, it stays in the world and no message is
					// shown.
					if (Inventory.Add(itemHolder))
					{
						WorldItemConditionSwitcher conditionSwitcher = worldItem as WorldItemConditionSwitcher;

						if (conditionSwitcher)
						{
							conditionSwitcher.ActivateCondition();
						}

						MainHud.InfoLog.ShowText(itemHolder.Item.Name + " " + itemHolder.Amount + " added");
						GameManager.WorldObjectsCreator.RemoveWorldItem(worldItem);
					}
				}
			}
		}

		/// <summary>
		/// Inventory and equipment panels open and close together, based on whether the inventory
		/// panel is showing.
		/// </summary>
		public void InventoryButtonClicked(GameObject go)
		{
			if (InventoryPanel.IsShowing)
			{
				InventoryPanel.Hide();
				EquipmentPanel.Hide();
			}
			else
			{
				InventoryPanel.Show();
				InventoryPanel.Refresh();
				EquipmentPanel.Show();
			}
		}

		/// <summary>
		/// Toggles only the equipment panel, on its own.
		/// </summary>
		public void EquipmentButtonClicked(GameObject go)
		{
			if (EquipmentPanel.IsShowing)
			{
				EquipmentPanel.Hide();
			}
			else
			{
				EquipmentPanel.Show();
			}
		}

		/// <summary>
		/// Sets a one-shot jump request on the movement controller.
		/// </summary>
		public void JumpButtonClicked(GameObject go)
		{
			MoveController.Jump = true;
		}

		/// <summary>
		/// Sprinting doubles walking speed from 4 to 8. RunMode also picks the Running animation in
		/// UpdateMovementAnimation.
		/// </summary>
		public void SprintButtonPressed(GameObject go, bool pressed)
		{
			MoveController.Speed = pressed ? 8.0f : 4.0f;
			MoveController.RunMode = pressed;
		}

		/// <summary>
		/// Switches the HUD between its views.
		/// </summary>
		public void StatsButtonClicked(GameObject go)
		{
			MainHud.ToggleView();
		}

		/// <summary>
		/// Ignored while an action is running. An empty hand punches and throws away any
		/// construction preview. A Bow or Colt, matched by item name, shoots. Anything else swings,
		/// and construction or ground-placeable items are then also placed from the same press.
		/// </summary>
		public void AttackButtonClicked(GameObject go)
		{
			if (_currentPlayerAction != null)
			{
				return;
			}

			// An empty active slot counts as bare hands.
			if (QuickslotsPanel.ActiveSlot == null || QuickslotsPanel.ActiveSlot.Item == null)
			{
				if (ConstructionTemplate != null)
				{
					Destroy(ConstructionTemplate.gameObject);
					MainHud.EnableConstructionHelpButtons(false);
					ConstructionTemplate = null;
				}

				// Punching with bare hands cancels construction, so the HUD help buttons are
				// hidden along with the template.
				SetHandsAnimation("Punch_Right");
				_currentPlayerAction = new HandAttack();
				_currentPlayerAction.Init();
				return;
			}
			
			// Weapon type is chosen by the item's Name string, so a renamed item falls back to a
			// melee swing.
			if (QuickslotsPanel.ActiveSlot.Item.Item.Name == "Bow")
			{
				BowAttack();

				_currentAnimationType = PlayerAnimationType.BowAttack;
			}
			else if ( QuickslotsPanel.ActiveSlot.Item.Item.Name == "Colt" )
			{
				ColtAttack();

				_currentAnimationType = PlayerAnimationType.ColtAttack;
			}
			else
			{
				SetHandsAnimation("Swing_1");
				_currentPlayerAction = new MeleeAttack();
				_currentPlayerAction.Init();
				((MeleeAttack)_currentPlayerAction).OnAttackTime += OnMeleeAttack;
				// The hit itself is resolved later, when the MeleeAttack raises OnAttackTime and
				// OnMeleeAttack runs.
				_currentAnimationType = PlayerAnimationType.MeleeAttack;

				// construction work
				ConstructionItem constrtItem = QuickslotsPanel.ActiveSlot.Item.Item as ConstructionItem;
				// Construction items try to fill the socket under the crosshair first, and if that
				// doesn't happen, to place a foundation on open ground.
				if (constrtItem != null)
				{
					Ray vlRay = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0.0f));
					RaycastHit vlRaycast;
					if (Physics.Raycast(vlRay, out vlRaycast, 5.0f))
					{
						ConstructionObjectPlaceController ocHandler = vlRaycast.collider.GetComponent<ConstructionObjectPlaceController>();
						if (ocHandler != null)
						{
							if (constrtItem.ConstructionType == ocHandler.ConstrObjType)
							{
								// The stage controller lives on the socket's parent object and
								// decides through CanPlace whether this socket is still free.
								ConstructionStageController stContr = ocHandler.gameObject.transform.parent.gameObject.GetComponent<ConstructionStageController>();
								if (stContr.CanPlace(vlRaycast.collider as BoxCollider))
								{
									GameObject prefab = Resources.Load<GameObject>(constrtItem.ConstructionPrefab);
									GameObject obj = Instantiate(prefab, vlRaycast.point, Quaternion.identity) as GameObject;
									ConstructionPartMarker cpMarker = obj.GetComponent<ConstructionPartMarker>();
									AddAdditionalConstrItem(cpMarker, constrtItem.AdditionalItemPrefab);
									stContr.SetConstructionPart(obj, vlRaycast.collider as BoxCollider);

									obj.transform.position = vlRaycast.collider.transform.position;
									obj.transform.localRotation = vlRaycast.collider.transform.localRotation;

									// One construction item is used up. Both panels are refreshed
									// so the count matches on the HUD and in the inventory.
									QuickslotsPanel.ActiveSlot.Item.ChangeAmount(-1);
									InventoryPanel.Refresh();
									QuickslotsPanel.Refresh();
									// When the last item is used, the slot empties and the preview
									// is removed.
									if (QuickslotsPanel.ActiveSlot == null || QuickslotsPanel.ActiveSlot.Item == null)
									{
										Destroy(ConstructionTemplate);
										MainHud.EnableConstructionHelpButtons(false);
									}
									return;
								}
							}
						}
						
						// check for foundation prefab, where terain collider is
						if (constrtItem.ConstructionType == ConstructionObjectType.Foundation && !GameManager.ConstructionManager.IsPlaceBusy(ConstructionTemplate.transform.localPosition))
						{
							
							// Only foundations can be placed this way, and only where
							// ConstructionManager reports the preview position free; this reads
							// ConstructionTemplate, which UseItem created when the item was
							// selected.
							GameObject prefab = Resources.Load<GameObject>(constrtItem.ConstructionPrefab);
							GameObject obj = Instantiate(prefab, vlRaycast.point, Quaternion.identity) as GameObject;
							obj.transform.position = vlRaycast.point;
														
							// Same snapping as the preview: grid position from GetConstrItemPos,
							// floored Y, plus 2 and the height modifier.
							Vector3 localPos = obj.transform.localPosition;
							localPos = ConstructionManager.GetConstrItemPos(constrtItem, localPos);
							localPos.y = Mathf.FloorToInt(localPos.y);
							
							localPos.y = localPos.y + 2.0f;
							localPos.y += ConstructionHeightMod;
							
							obj.transform.localPosition = localPos;

							// Registers the foundation's square and links it to its controller, so
							// EnableConstructionMode and ClearConstructions can reach it; the
							// other players are then told about it.
							ConstructionSquare contrSq = GameManager.ConstructionManager.PlaceFoundation(localPos);

							ConstructionFoundationController foundationController = obj.GetComponent<ConstructionFoundationController>();

							foundationController.Init(contrSq, GameManager, constrtItem);
							GameManager.ConstructionManager.SqToContrLink[contrSq] = foundationController;

							foundationController.SendCreateInMPMessage();

							QuickslotsPanel.ActiveSlot.Item.ChangeAmount(-1);
							InventoryPanel.Refresh();
							QuickslotsPanel.Refresh();
							if (QuickslotsPanel.ActiveSlot == null || QuickslotsPanel.ActiveSlot.Item == null)
							{
								Destroy(ConstructionTemplate);
								MainHud.EnableConstructionHelpButtons(false);
							}

							return;
						}
					}				
				}

				// drop item
				ItemBase item = QuickslotsPanel.ActiveSlot.Item.Item;
				// Ground placement needs both a template prefab on the item and a live placement
				// object. The real prefab is spawned at the template's pose, one item is used up,
				// and the template is removed when the stack runs out.
				if (!string.IsNullOrEmpty(item.GroundPlacementTemplatePrefab) && CurrentGroundPlacementObject != null)
				{
					GameObject prefab = Resources.Load<GameObject>(item.GroundPlacementPrefab);
					GameObject obj = Instantiate(prefab);
					obj.transform.position = CurrentGroundPlacementObject.transform.position;
					obj.transform.rotation = CurrentGroundPlacementObject.transform.rotation;

					GameManager.GroundPlacedItemsController.ItemPlaced(item, obj);
					QuickslotsPanel.ActiveSlot.Item.ChangeAmount(-1);
					if (QuickslotsPanel.ActiveSlot.Item.Amount == 0)
					{
						Destroy(CurrentGroundPlacementObject);
					}

					QuickslotsPanel.ActiveSlot.UpdateView();
				}
			}
		}

		/// <summary>
		/// Fires only if at least one Arrow is in the inventory and no shot is pending through
		/// AttackPlayed. It plays the string sound, drives the bow controller and placer animation,
		/// and adds one to the bowman achievement.
		/// </summary>
		private void BowAttack()
		{
			if (!AttackPlayed)
			{
				if (Inventory.GetAmountResource(typeof(Arrow)) == 0)
				{
					return;
				}

				GameManager.SoundManager.PlaySound("bowstring");

				AttackPlayed = true;
				BowController bowController = CurrentHandWeapon.GetComponent<BowController>();
				bowController.Attack();
				BowPlacerAnimation.Play();

				GameManager.GooglePlayServicesController.Achievements.IncrementBowman(1);
				_currentAnimationType = PlayerAnimationType.Idle;
			}
		}

		/// <summary>
		/// With no .45 ACP ammo it plays a dry-fire sound and stops. Otherwise it shoots, casts a
		/// 500-unit ray from the player camera, hits any animal linked to the collider, and uses up
		/// one round through UseEquipmentItem.
		/// </summary>
		private void ColtAttack()
		{
			if (Inventory.GetAmountResource( typeof( Ammo45ACP ) ) == 0)
			{
				GameManager.SoundManager.PlaySound( "colt_dry" );
				return;
			}

			GameManager.SoundManager.PlaySound( "colt_shoot" );
			CurrentHandWeapon.GetComponent<ColtController>().Attack();

			Ray lRay = _playerCamera.ViewportPointToRay( new Vector3( 0.5f, 0.5f ) );
			RaycastHit lRaycastHit;

			Vector3 lHitDir;

			if (Physics.Raycast( lRay, out lRaycastHit, 500 ))
			{
				lHitDir = (lRaycastHit.point - CurrentHandWeapon.transform.position).normalized;

				AnimalColliderLink Link = lRaycastHit.collider.gameObject.GetComponent<AnimalColliderLink>();
				if (Link != null)
				{
					Link.Animal.Hit( new Ammo45ACP() );
				}
			}
			else
			{
				lHitDir = lRay.direction;
			}

			// Asks the inventory for a holder of one round; if none is returned, no round is used.
			ItemHolder ammo = Inventory.GetItemHolder( typeof( Ammo45ACP ), 1 );
			if (ammo != null)
			{
				UseEquipmentItem( ammo );
				QuickslotsPanel.Refresh();
			}
		}

		/// <summary>
		/// Attaches a door or window prefab to a freshly placed construction part. When the part
		/// has a door placer, the door slot is filled and the window slot is left alone. The
		/// attachment is zeroed locally so it sits exactly on the placer.
		/// </summary>
		private void AddAdditionalConstrItem(ConstructionPartMarker constPartMark, string prefabName)
		{
			if (constPartMark == null || string.IsNullOrEmpty(prefabName))
			{
				return;
			}

			if (constPartMark.DoorPlacer != null && !string.IsNullOrEmpty(prefabName))
			{
				// add door
				GameObject prefab = Resources.Load<GameObject>(prefabName);

				GameObject addPart = (GameObject)Instantiate(prefab, Vector3.zero, Quaternion.identity);
				addPart.transform.parent = constPartMark.DoorPlacer.transform;
				addPart.transform.localPosition = Vector3.zero;
				addPart.transform.localRotation = Quaternion.identity;
			}
			else if (constPartMark.WindowPlacer != null && !string.IsNullOrEmpty(prefabName))
			{
				// add window
				GameObject prefab = Resources.Load<GameObject>(prefabName);

				GameObject addPart = (GameObject)Instantiate(prefab, Vector3.zero, Quaternion.identity);
				addPart.transform.parent = constPartMark.WindowPlacer.transform;
				addPart.transform.localPosition = Vector3.zero;
				addPart.transform.localRotation = Quaternion.identity;
			}
		}

		/// <summary>
		/// Teleports the player to a fixed local position at most once per 120 s. Otherwise it
		/// reports the seconds left, for example 75 when the last respawn was 45 s ago.
		/// </summary>
		public void Respawn()
		{
			TimeSpan timeSinceLastRespawn = DateTime.Now.Subtract(_lastRespawnTime);
			if (timeSinceLastRespawn.TotalSeconds > 120)
			{
				_lastRespawnTime = DateTime.Now;
				transform.localPosition = new Vector3(940, 16, 860);
			}
			else
			{
				MainHud.InfoLog.ShowText("Next respawn less in " + (120 - timeSinceLastRespawn.TotalSeconds) + " seconds");
			}
		}

		/// <summary>
		/// Passes the flag to every registered foundation controller, skipping null entries in the
		/// link table.
		/// </summary>
		public void EnableConstructionMode(bool enableConstruction)
		{
			foreach (ConstructionFoundationController container in GameManager.ConstructionManager.SqToContrLink.Values)
			{
				if (container != null)
				{
					container.EnableConstructionMode(enableConstruction);
				}
			}
		}

		/// <summary>
		/// Runs at the hit moment of a melee swing, and only if the active item deals damage. A
		/// 5-unit ray target counts only if its bounds meet the weapon contact box. Destructibles
		/// are tried first, whether reached through a reference or directly, then animals. If
		/// neither is hit, overlapping resource spawners are mined instead. Each successful hit
		/// costs one point of durability.
		/// </summary>
		private void OnMeleeAttack()
		{
			_currentAnimationType = PlayerAnimationType.Idle;
			
			if (QuickslotsPanel.ActiveSlot != null && QuickslotsPanel.ActiveSlot.Item  != null && QuickslotsPanel.ActiveSlot.Item.Item.DamagePoints > 0)
			{
				Ray vlRay = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0.0f));
				RaycastHit vlRaycast;
				if (Physics.Raycast(vlRay, out vlRaycast, 5.0f))
				{
					if (vlRaycast.collider != null)
					{
						if (vlRaycast.collider.bounds.Intersects(HandWeaponContactPoint.bounds))
						{
							IDestructibleThing destrObj;

							DestructibleObjReference reference = vlRaycast.collider.gameObject.GetComponent<DestructibleObjReference>();
							if (reference != null)
							{
								// A reference component passes the hit on to another object that
								// holds the destructible logic.
								destrObj = reference.DestructibleObj.GetComponent<IDestructibleThing>();
							}
							else
							{
								destrObj = vlRaycast.collider.gameObject.GetComponent<IDestructibleThing>();
							}

							if (destrObj != null)
							{
								destrObj.Hit(QuickslotsPanel.ActiveSlot.Item);

								float hp = destrObj.GetHp();
								if (hp > 0)
								{
									// The progress text is put together first and then passed
									// through Localization.Get as a key.
									MainHud.InfoLog.ShowText(Localization.Get("Damaged (" + destrObj.GetHp().ToString("0") + "/" + destrObj.GetMaxHp().ToString("0") + ")"));
								}

								GameManager.SoundManager.PlaySound("bullet_hit_body");
								WeaponInteractionPoint.Emit("sawdust");

								ChangeDurability();
								return;
							}

							// Animal hits are only checked on child colliders that carry an
							// AnimalColliderLink.
							if (vlRaycast.collider.transform.parent != null)
							{
								AnimalColliderLink Link = vlRaycast.collider.gameObject.GetComponent<AnimalColliderLink>();
								if (Link != null)
								{
									Link.Animal.Hit(QuickslotsPanel.ActiveSlot.Item.Item);
									MainHud.InfoLog.ShowText(Link.Animal.name + " hit");
									WeaponInteractionPoint.Emit("blood");
									GameManager.SoundManager.PlaySound("bullet_hit_body");

									ChangeDurability();
									return;
								}
							}
						}
					}
				}

				// Reached only if the ray missed, did not touch the weapon box, or hit nothing
				// damageable. Only the first overlapping spawner is handled, because of the break.
				foreach (CraftResourceSpawner spawner in NearResourceSpawners)
				{
					if (spawner.GetComponent<BoxCollider>().bounds.Intersects(HandWeaponContactPoint.bounds))
					{
						if (QuickslotsPanel.ActiveSlot.Item.Item.MiningItem)
						{
							// A non-null holder means resources were mined; null means the spawner
							// is used up, which shows the "no ... left" message.
							ItemHolder itemHolder = spawner.MineResource(GameManager, QuickslotsPanel.ActiveSlot.Item.Item.GetResourceFactor);
							if (itemHolder != null)
							{
								MainHud.InfoLog.ShowText(itemHolder.Item.Name + " " + itemHolder.Amount + " added");
								Inventory.Add(itemHolder);
								InventoryPanel.Refresh();

								if (itemHolder.Item.Name == "Wood")
								{
									GameManager.GooglePlayServicesController.Achievements.IncrementLumberjack(itemHolder.Amount);
								}
								else if (itemHolder.Item.Name == "Stone")
								{
									GameManager.GooglePlayServicesController.Achievements.IncrementMiner(itemHolder.Amount);
								}
							}
							else
							{
								MainHud.InfoLog.ShowText("There's no " + spawner.GetResourceName() + " left...");
							}
						}
						else
						{
							// Items that can't mine still play the hit sound and effect and lose
							// durability.
							MainHud.InfoLog.ShowText("You can't mine resources by using it");
						}

						GameManager.SoundManager.PlaySound(spawner.GetMiningSound());
						WeaponInteractionPoint.Emit("sawdust");

						ChangeDurability();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Only weapons wear out: each call removes one durability point. At 0 one item is removed
		/// from the slot, the hand model is destroyed and the hands go back to idle.
		/// </summary>
		private void ChangeDurability(int amount = -1)
		{
			if (QuickslotsPanel.ActiveSlot.Item.Item.Category == ItemCategory.Weapon)
			{
				ItemBase item = QuickslotsPanel.ActiveSlot.Item.Item;
				item.CurrentDurability--;
				if (item.CurrentDurability == 0)
				{
					QuickslotsPanel.ActiveSlot.Item.ChangeAmount(-1);
					Destroy(CurrentHandWeapon);
					SetHandsAnimation("Idle");
					GameManager.SoundManager.PlaySound("break_weapon");		
				}

				QuickslotsPanel.ActiveSlot.UpdateView();
			}
		}

		/// <summary>
		/// Also fetches MoveController itself, so it works if called before Init.
		/// </summary>
		public void LockRotation(bool enableLock)
		{
			if (MoveController == null)
			{
				MoveController = GetComponent<FpsControls>();
			}

			MoveController.Locked = enableLock;
		}

		/// <summary>
		/// Sets the same Locked flag as LockRotation and fetches MoveController the same way if it
		/// is missing.
		/// </summary>
		public void LockMovement(bool enableLock)
		{
			if (MoveController == null)
			{
				MoveController = GetComponent<FpsControls>();
			}

			MoveController.Locked = enableLock;
		}

		/// <summary>
		/// All six hand triggers are reset first, so a trigger set earlier but not yet consumed
		/// cannot fire after the requested one.
		/// </summary>
		public void SetHandsAnimation(string animTrigger)
		{
			HandsAnimator.ResetTrigger("IdleWeapon");
			HandsAnimator.ResetTrigger("Idle");
			HandsAnimator.ResetTrigger("Punch_Left");
			HandsAnimator.ResetTrigger("Punch_Right");
			HandsAnimator.ResetTrigger("Swing_1");
			HandsAnimator.ResetTrigger("Swing_2");

			HandsAnimator.SetTrigger(animTrigger);
		}
		
		/// <summary>
		/// Checks the item in order: consumables are handled and stop here, equipment is ignored,
		/// recipes go to the craft panel. Anything else replaces whatever is in hand with its
		/// in-hand model, ground-placement template or construction template, or with empty idle
		/// hands.
		/// </summary>
		public override void UseItem(ItemHolder itemHolder)
		{
			// A null holder clears the hand, before any check reads the holder.
			if (itemHolder == null || itemHolder.Item == null)
			{
				HandsAnimator.gameObject.SetActive(true);
				if (CurrentHandWeapon != null)
				{
					Destroy(CurrentHandWeapon);
					SetHandsAnimation("Idle");
				}
				return;
			}

			// A true result means the item was used up as a consumable, and nothing else happens.
			if (UseConsumableItem(itemHolder))
			{
				return;
			}

			if (itemHolder.Item is EquipmentItem)
			{
				return;
			}

			if (UseRecipe(itemHolder))
			{
				return;
			}

			// Hands are reactivated here because equipping a bow hides them.
			HandsAnimator.gameObject.SetActive(true);

			//drop previously instantiated objects

			ClearHandObjPlacers();

			ConstructionItem constructionItem = itemHolder.Item as ConstructionItem;

			if (! string.IsNullOrEmpty(itemHolder.Item.InHandPrefab))
			{
				// The prefab's own scale is saved and restored after reparenting, so the placer's
				// scale does not change the model's size.
				CurrentHandWeapon = Instantiate((Resources.Load<GameObject>(itemHolder.Item.InHandPrefab)));
				Vector3 prefLocScale = CurrentHandWeapon.transform.localScale;
				if (itemHolder.Item.Name == "Bow" )
				{
					CurrentHandWeapon.transform.parent = BowPlacer.transform;
					CurrentHandWeapon.transform.localPosition = Vector3.zero;
					CurrentHandWeapon.GetComponent<BowController>().Item = itemHolder.Item;
					HandsAnimator.gameObject.SetActive(false);
				}
				else
				{
					CurrentHandWeapon.transform.parent = WeaponPlacer.transform;
				}
				CurrentHandWeapon.transform.localPosition = Vector3.zero;
				CurrentHandWeapon.transform.localRotation = Quaternion.identity;
				CurrentHandWeapon.transform.localScale = prefLocScale;
				SetHandsAnimation("IdleWeapon");
			}
			else if (!string.IsNullOrEmpty(itemHolder.Item.GroundPlacementTemplatePrefab))
			{
				CurrentGroundPlacementObject = Instantiate((Resources.Load<GameObject>(itemHolder.Item.GroundPlacementTemplatePrefab)));
				Vector3 prefLocScale = CurrentGroundPlacementObject.transform.localScale;
				CurrentGroundPlacementObject.transform.parent = DropObjectSpawnPlace.transform;
				CurrentGroundPlacementObject.transform.localPosition = Vector3.zero;
				CurrentGroundPlacementObject.transform.localRotation = Quaternion.identity;
				CurrentGroundPlacementObject.transform.localScale = prefLocScale;
				CurrentGroundPlacementObject.GetComponent<GroundPlacementItemController>().Init(this);
			}
			else if (constructionItem != null)
			{				
				// Creating the template is what later turns construction mode on through
				// CheckConstructionModeUpdate.
				ConstructionTemplate = Instantiate((Resources.Load<GameObject>(constructionItem.ConstructionPrefabTemplate)));
				MainHud.EnableConstructionHelpButtons(true);
			}
			else
			{
				SetHandsAnimation("Idle");
			}
		}

		/// <summary>
		/// For a recipe, the recipe's item is offered to the craft panel, and one recipe is used up
		/// only if the panel accepts it. It returns true for any recipe, accepted or not, so
		/// UseItem stops.
		/// </summary>
		private bool UseRecipe(ItemHolder itemHolder)
		{
		    if (itemHolder.Item is Recipe)
		    {
				Recipe recipe = itemHolder.Item as Recipe;
		        if (MainHud.CraftPanel.AddItem(recipe.RecipeItem))
		        {
		            itemHolder.ChangeAmount(-1);
                }

		        return true;
		    }

		    return false;
		}

		/// <summary>
		/// Removes every hand-held object: weapon, ground-placement template and construction
		/// template, along with the construction help buttons.
		/// </summary>
		private void ClearHandObjPlacers()
		{
			// hand items
			if (CurrentHandWeapon != null)
			{
				Destroy(CurrentHandWeapon);
			}

			if (CurrentGroundPlacementObject != null)
			{
				Destroy(CurrentGroundPlacementObject);
			}

			if (ConstructionTemplate != null)
			{
				Destroy(ConstructionTemplate);
				MainHud.EnableConstructionHelpButtons(false);
			}
		}

		/// <summary>
		/// With auto-aim on and no target held, the first animal reported within 8 units (a squared
		/// distance under 64) becomes the target and stays until UpdateAutoAim releases it.
		/// </summary>
		public void UpdateNearAnimal(float sqrDistance, Animal animal)
		{
			// find the nearest animal
			if (AutoAimMode && _nearAnimal == null && sqrDistance < 64.0f)
			{
				_nearAnimal = animal;
			}
		}

		/// <summary>
		/// Releases the target beyond 10 units (a squared distance over 100) or once it is dead.
		/// The gap between 8 and 10 units keeps the target from flickering near the edge.
		/// </summary>
		public void UpdateAutoAim()
		{
			if (_nearAnimal != null)
			{
				if (_nearAnimal.SqrDistanceToPlayer > 100 || _nearAnimal.IsDead)
				{
					_nearAnimal = null;
				}
			}
		}

		/// <summary>
		/// Keeps the first item reported within about 4.5 units (a squared distance under 20).
		/// UpdateGetItem releases it beyond about 5.5 units (over 30).
		/// </summary>
		public void UpdateNearWorldItem(float sqrDistance, WorldItem wItem)
		{
			// find the nearest world item
			if (_nearWorldItem == null && sqrDistance < 20.0f)
			{
				_nearWorldItem = wItem;
			}
		}

		public void UpdateGetItem()
		{
			if (_nearWorldItem != null)
			{
				if (_nearWorldItem.SqrDistToPlayer > 30)
				{
					_nearWorldItem = null;
				}
			}
		}

		/// <summary>
		/// Creates one opponent view for each participant except this player, keyed by participant
		/// id. A host then broadcasts the world and is ready at once; a slave stays not ready until
		/// ReceiveWorldInformation is called.
		/// </summary>
		public void SetupMultiplayerGame()
		{
			LocalMultiplayerController.UpdateListener = this;
			MyParticipantId = LocalMultiplayerController.GetMyParticipantId();

			List<Participant> allPlayersPs = LocalMultiplayerController.GetAllPlayers();

			// Capacity is the participant count minus this player.
			_opponentScripts = new Dictionary<string, OpponentViewController>(allPlayersPs.Count - 1);
			for (int i = 0; i < allPlayersPs.Count; i++)
			{
				// for every player except myself create an opponent
				string opponentId = allPlayersPs[i].ParticipantId;
				if (opponentId == MyParticipantId)
				{
					continue;
				}

				ConsoleLogger.Instance.ShowLogText("player created: " + opponentId);
				
				OpponentViewController opponent = Instantiate(OpponentPrefab).GetComponent<OpponentViewController>();
				_opponentScripts[opponentId] = opponent;
			}
			
			if (GameManager.CurrentMultiplayerMode == MultiplayerMode.Host)
			{
				SendWorldInformation();
				MultiplayerReady = true;
			}
			else if (GameManager.CurrentMultiplayerMode == MultiplayerMode.Slave)
			{
			}
		}

		/// <summary>
		/// Broadcasts three JSON messages in turn: world items, resource spawners and construction
		/// squares, each built by the message factory and serialized with fastJSON.
		/// </summary>
		private void SendWorldInformation()
		{
			List<WorldItem> worldItems = new List<WorldItem>(WorldObjectsPool.WorldItemsPool.Values);
			object jsonWorldItems = FactoryManager.JsonMessageFactory.BuildMessage("JM_CreateWorldItem", worldItems);
			string jsonWorldItemsStr = fastJSON.JSON.Instance.ToJSON(jsonWorldItems);
			GameManager.JsonMessagesManager.SendMessageToAll(jsonWorldItemsStr);

			List<CraftResourceSpawner> resourceSpawners = new List<CraftResourceSpawner>(WorldObjectsPool.ResourceSpawnersPool.Values); 
			object jsonResources = FactoryManager.JsonMessageFactory.BuildMessage("JM_CreateResourceSpawner", resourceSpawners);
			string jsonResoucesStr = fastJSON.JSON.Instance.ToJSON(jsonResources);
			GameManager.JsonMessagesManager.SendMessageToAll(jsonResoucesStr);

			object jsonConstructions = FactoryManager.JsonMessageFactory.BuildMessage("JM_CreateConstructions",
			                                                                          GameManager.ConstructionManager.ConstructionSquares);
			string jsonConstructionsStr = fastJSON.JSON.Instance.ToJSON(jsonConstructions);
			GameManager.JsonMessagesManager.SendMessageToAll(jsonConstructionsStr);

			MultiplayerReady = true;
		}

		/// <summary>
		/// Empties the world object pools, then the constructions.
		/// </summary>
		public void ClearWorldInfo()
		{
			WorldObjectsPool.ClearWorld();
			ClearConstructions();
		}

		/// <summary>
		/// Clears each linked foundation controller before emptying the construction square list.
		/// </summary>
		public void ClearConstructions()
		{
			foreach (ConstructionFoundationController foundationController in GameManager.ConstructionManager.SqToContrLink.Values)
			{
				foundationController.Clear();
			}
			GameManager.ConstructionManager.ConstructionSquares.Clear();
		}

		/// <summary>
		/// Marks the slave ready once the host's world has arrived, which lets the Received
		/// callbacks below act.
		/// </summary>
		public void ReceiveWorldInformation()
		{
			MultiplayerReady = true;
		}

		/// <summary>
		/// Above 0.1 movement speed the state is Running or Walking depending on RunMode; otherwise
		/// Idle. The state is sent on each call.
		/// </summary>
		public void UpdateMovementAnimation()
		{
			if (MoveController.SpeedAmount > 0.1f)
			{
				_currentAnimationType = MoveController.RunMode ? PlayerAnimationType.Running : PlayerAnimationType.Walking;
			}
			else
			{
				_currentAnimationType = PlayerAnimationType.Idle;
			}

			LocalMultiplayerController.SendMyAnimationUpdate((int)_currentAnimationType);
		}

		/// <summary>
		/// Returns null until a game has started and this side is ready, so callers must check
		/// before sending.
		/// </summary>
		public MultiplayerController GetMultiplayerController()
		{
			if (LocalMultiplayerController.LocalMpGameWasStarted && MultiplayerReady)
			{
				return LocalMultiplayerController;
			}

			return null;
		}

		// ========================== MULTIPLAYER METHODS
		private void DoMultiplayerUpdate()
		{
			// Setup runs once, on the first frame after a game starts (a slave stays not ready until
			// the host's world arrives). The position is sent every update whether or not setup has finished.
			if (LocalMultiplayerController.LocalMpGameWasStarted && _opponentScripts == null)
			{
				// _opponentScripts becomes non-null here, so this runs once per game.
				SetupMultiplayerGame();
			}

			// send my position
			LocalMultiplayerController.SendMyUpdate(transform.position.x, transform.position.y, transform.position.z,
				transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
		}

		/// <summary>
		/// Applies an opponent's position and rotation only when ready and the sender is known;
		/// otherwise it logs and drops the update.
		/// </summary>
		public void UpdateReceived (string senderId, float posX, float posY, float posZ, float rotX, float rotY, float rotZ)
		{
			
			if (MultiplayerReady && _opponentScripts.ContainsKey(senderId))
			{
				OpponentViewController opponent = _opponentScripts[senderId];
				if (opponent != null)
				{
					opponent.SetPlayerInformation(posX, posY, posZ, rotX, rotY, rotZ);
				}
				else
				{
					ConsoleLogger.Instance.ShowLogText("opponent is null");
				}
			}
			else
			{
				ConsoleLogger.Instance.ShowLogText("MultiplayerReady is false");
			}
		}

		/// <summary>
		/// Unknown senders, updates before ready and null views are ignored without logging.
		/// </summary>
		public void AnimationUpdateReceived(string senderId, int animationType)
		{
			if (MultiplayerReady && _opponentScripts.ContainsKey(senderId))
			{
				OpponentViewController opponent = _opponentScripts[senderId];
				if (opponent != null)
				{
					opponent.SetPlayerAnimation(animationType);
				}
			}
		}

		/// <summary>
		/// Passes a remote action and its target object id to that sender's view, under the same
		/// ready and known-sender checks.
		/// </summary>
		public void ActionUpdateReceived(string senderId, int actionType, int targetObjectId)
		{
			if (MultiplayerReady && _opponentScripts.ContainsKey(senderId))
			{
				OpponentViewController opponent = _opponentScripts[senderId];
				if (opponent != null)
				{
					opponent.SetPlayerAction(actionType, targetObjectId);
				}
			}
		}
		// ========================== MULTIPLAYER METHODS
		
		private void OnDestroy()
		{
			// Removes the panels and HUD created in Init, since they are separate UI objects; each
			// null check covers a player destroyed before Init finished.
			if (InventoryPanel != null)
			{
				Destroy(InventoryPanel.gameObject);
			}
			if (InventoryBoxPanel != null)
			{
				Destroy(InventoryBoxPanel.gameObject);
			}
			if (QuickslotsPanel != null)
			{
				Destroy(QuickslotsPanel.gameObject);
			}
			if (MainHud != null)
			{
				Destroy(MainHud.gameObject);
			}
            if (EquipmentPanel != null)
		    {
		    	Destroy(EquipmentPanel.gameObject);
		    }
		}
	}
}
