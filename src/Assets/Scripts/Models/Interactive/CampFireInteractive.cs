/*
 * Runs a campfire that burns wood from its input inventory and turns the heat into cooked items in
 * its output inventory. Start builds the fire's own ItemConvertPanel, binds two 2-slot inventories
 * to it, and wires its start and stop buttons to StartFire and StopFire. While burning, Update
 * times the current fuel. When a piece burns out, its energy goes into a pool, RefreshCooking
 * spends the pool on cookable input items, and StartFire pulls the next wood, so burning chains
 * until the fuel runs out.
 */
using System.Collections.Generic;
using Assets.Scripts.Controllers;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.UI.InventoryControllers;
using UnityEngine;

namespace Assets.Scripts.Models.Interactive
{
    public class CampFireInteractive : MonoBehaviour, IDestructibleThing, IInventoryThing, IBaseInteractive, IMoveable
    {
        public ParticleSystem SmokeParticles;
        public GameObject LightGameObject;
        public InventoryBase SourceInventory = new InventoryBase();
        public InventoryBase DestinationInventory = new InventoryBase();
        public ItemHolder CurrentFuel;
        public AudioSource AudioSource;
        public GameObject CampFirePanelPrefab;
        public float StrengthPoints;
        private float _maxHp;
        private Transform _oldParentTransform;
        public string IsNotUsingLocalization { get { return null; } }
        private GameManager _gameManager;
        private ItemConvertPanel _panel;
        /// <summary>
        /// Heat banked from burned fuel; RefreshCooking spends it and clears it when nothing
        /// cookable is in the input.
        /// </summary>
        private float _energyAccumulated;
        /// <summary>
        /// Seconds the current fuel has burned; StopFire keeps this value, so a relit fire finishes
        /// the same piece instead of starting it over.
        /// </summary>
        private float _currentBurnTime;
        private float _currentBurnOutTime;

        private bool _isBurning;
        private bool _isUsing;

        // Use this for initialization
        void Start()
        {
            _gameManager = FindObjectOfType<GameManager>();
            // One panel is created per fire and kept hidden; Use only toggles it.
            _panel = _gameManager.DisplayManager.ShowView(CampFirePanelPrefab) as ItemConvertPanel;
            SourceInventory.MaxSlotsAmount = 2;
            DestinationInventory.MaxSlotsAmount = 2;
            SourceInventory.Init();
            DestinationInventory.Init();
            _panel.InputInventory = SourceInventory;
            _panel.OutputInventory = DestinationInventory;
            _panel.Init(_gameManager);
            _panel.Hide();
            UIEventListener.Get(_panel.StartConvertButton).onClick += StartFire;
            UIEventListener.Get(_panel.StopConvertButton).onClick += StopFire;
            LightGameObject.SetActive(false);
            // The maximum comes from the inspector's StrengthPoints, unlike the bed, which sets
            // its own value.
            _maxHp = StrengthPoints;
        }

        // Update is called once per frame
        void Update()
        {
            if (_isBurning)
            {
                _currentBurnTime += Time.deltaTime;
                if (_currentBurnTime >= _currentBurnOutTime)
                {
                    // Energy is banked before cooking runs, then the fuel is dropped and the
                    // effects stop; the StartFire call right after relights with the next wood if
                    // the input has any, and otherwise the fire stays out.
                    _energyAccumulated += CurrentFuel.Item.EnergyOfBurning;
                    RefreshCooking();
                    CurrentFuel = null;
                    _currentBurnTime = 0;
                    _isBurning = false;
                    SmokeParticles.Stop();
                    LightGameObject.SetActive(false);
                    AudioSource.Stop();
                    StartFire();
                }
            }
        }
        public void StartFire(GameObject go = null)
        {
            // When already burning this does nothing, so pressing start twice doesn't restart the
            // timer.
            if (_isBurning)
                return;
            // If we have fuel
            if (CurrentFuel != null && CurrentFuel.Amount > 0)
            {
                // A piece still held after StopFire resumes burning without taking new wood from
                // the input.
                _currentBurnOutTime = CurrentFuel.Item.TimeOfBurning;
                _isBurning = true;
                SmokeParticles.Play();
                LightGameObject.SetActive(true);
                AudioSource.Play();
                return;
            }
            // Find fuel in sources
            for (int i = 0; i < SourceInventory.Slots.Count; i++)
            {
                // Slots are scanned in order and one unit is taken from the first wood stack
                // found; a stack brought to zero frees its slot.
                var item = SourceInventory.Slots[i];
                if (item != null && item.Item is WoodResource && item.Amount > 0)
                {
                    if (CurrentFuel == null ||
                        (CurrentFuel.Amount == 0))
                    {
                        CurrentFuel = new ItemHolder(item.Item as WoodResource, 1);
                        item.ChangeAmount(-1);
                        _currentBurnOutTime = CurrentFuel.Item.TimeOfBurning;
                        if (item.Amount == 0)
                        {
                            SourceInventory.Slots[i] = null;
                        }
                        _panel.Refresh();
                        _isBurning = true;
                        SmokeParticles.Play();
                        LightGameObject.SetActive(true);
                        AudioSource.Play();
                        return;
                    }
                }
            }
        }

        public void StopFire(GameObject go = null)
        {
            _isBurning = false;
            SmokeParticles.Stop();
            LightGameObject.SetActive(false);
            AudioSource.Stop();
        }

        private void RefreshCooking()
        {
            // Each call cooks at most one unit per input slot, and the pool must strictly exceed
            // the item's EnergyToCook. For example, with 10 banked and a cost of 6, one unit cooks
            // and 4 carry over to the next burn-out; with exactly 6 banked, nothing cooks.
            bool pass = false;
            // Calc points of burned item
            for (int i = 0; i < SourceInventory.Slots.Count; i++)
            {
                var currentHolder = SourceInventory.Slots[i];
                // If in trough some kind of item
                if (currentHolder != null && currentHolder.Amount > 0 && currentHolder.Item.CookingResult != null && currentHolder.Item.ItemConverterType == ItemConverterType.Cooker)
                {
                    pass = true;
                    if (currentHolder.Item.EnergyToCook < _energyAccumulated)
                    {
                        _energyAccumulated -= currentHolder.Item.EnergyToCook;
                        currentHolder.ChangeAmount(-1);
                        foreach (var result in currentHolder.Item.CookingResult)
                        {
                            // Each key/value pair of CookingResult becomes its own holder in the
                            // output, with the value as its amount.
                            PlaceResult(new ItemHolder(result.Key, result.Value));
                        }
                        if (currentHolder.Amount == 0)
                        {
                            SourceInventory.Slots[i] = null;
                        }
                        _panel.Refresh();
                    }
                }
            }
            if (!pass)
            {
                // With no cookable item at all, the pool is cleared, so heat from a fire with
                // nothing to cook isn't saved for later.
                _energyAccumulated = 0;
            }
        }
        private void PlaceResult(ItemHolder itemHolder)
        {
            DestinationInventory.Add(itemHolder);
            _panel.Refresh();
        }


        public bool Use()
        {
            // Refreshing on show brings the panel in step with inventory changes made while it was
            // hidden.
            if (_panel.IsShowing == false)
            {
                _panel.Show();
                _panel.Refresh();
            }
            else
            {
                _panel.Hide();
            }
            return true;
        }
        public bool IsUsing()
        {
            // Being in use means only that the panel is showing.
            _isUsing = false;
            if (_panel.IsShowing)
            {
                _isUsing = true;
            }
            return _isUsing;
        }
        public void Hit(ItemHolder item)
        {
            StrengthPoints -= item.Item.DamagePoints;
            if (StrengthPoints <= 0f)
                SelfDestroy();
        }
        public float GetHp()
        {
            return StrengthPoints;
        }
        public float GetMaxHp()
        {
            return _maxHp;
        }

        public List<InventoryBase> GetInventoryList()
        {
            // Order matters: SetInventoryList reads index 0 as the input and index 1 as the
            // output.
            return new List<InventoryBase> { SourceInventory, DestinationInventory };
        }
        public void SetInventoryList(List<InventoryBase> inventoryList)
        {
            // A null or empty list leaves both inventories as they are.
            if (inventoryList != null && inventoryList.Count > 0)
            {
                SourceInventory = inventoryList[0];
                DestinationInventory = inventoryList[1];
            }
        }

        public bool Grab(PlayerViewController player)
        {
            // Carrying works as for the bed, but here IsUsing follows the panel rather than the
            // grab.
            _oldParentTransform = transform.parent;
            transform.parent = player.DropObjectSpawnPlace.transform;
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            GetComponent<Rigidbody>().isKinematic = true;
            return true;
        }

        public bool Place()
        {
            transform.parent = _oldParentTransform;
            GetComponent<Rigidbody>().isKinematic = false;
            return true;
        }

        private void SelfDestroy()
        {
            Destroy(gameObject);
        }

        // The panel is this fire's own, so it goes with the fire.
        void OnDestroy()
        {
            if (_panel != null)
            {
                Destroy(_panel.gameObject);
            }
        }
    }
}
