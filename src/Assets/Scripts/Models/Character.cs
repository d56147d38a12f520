/*
 * Holds a survival character's stats, each kept between 0 and 100, and applies item effects to
 * them. Init sets every stat to 100 and stores decay speeds. Update forwards each frame's delta
 * time to the virtual OnUpdate, which is empty here. Using a consumable runs each effect through
 * ChangeStat, spends one unit, and may add a packing item to the Inventory.
 */
using System;
using Assets.Scripts.Models.Items;
using UnityEngine;
using Assets.Scripts.Controllers;
using Assets.Scripts.UI;

namespace Assets.Scripts.Models
{
    public class Character : MonoBehaviour
    {
        public Inventory Inventory;

        public float Health { get; set; }

        public float Hunger { get; set; }

        public float Thirst { get; set; }

        public float Energy { get; set; }

        public float Comfort { get; set; }

        public float Mood { get; set; }

        public float O2Level { get; set; }
        public float HungerLifeDecSpeed { get; protected set; }
        public float ThirstLifeDecSpeed { get; protected set; }
        public float O2LifeDecSpeed { get; protected set; }

        public GameObject ConstructionTemplate;

        public GameObject CurrentHandWeapon;
        public GameObject CurrentGroundPlacementObject;


        public string CurrentCraftItem;
        public DateTime StartCraftTime;
        public int currentCraftItemAmount;

        // Use this for initialization
        void Start()
        {
        }

        public virtual void Init(GameManager gameManager = null)
        {
            Health = 100;
            Hunger = 100;
            Thirst = 100;
            Energy = 100;
            Comfort = 100;
            Mood = 100;
            // O2Level is set here, but no consumable effect changes it.
            O2Level = 100;

            // These decay speeds are only stored; nothing in this class applies them.
            HungerLifeDecSpeed = 0.5f;
            ThirstLifeDecSpeed = 0.5f;
            O2LifeDecSpeed = 3f;
        }


        /// <summary>
        /// Only consumables have an effect through this path, and its success result is discarded.
        /// </summary>
        public virtual void UseItem(ItemHolder itemHolder)
        {
            UseConsumableItem(itemHolder);
        }

        public bool UseConsumableItem(ItemHolder itemHolder)
        {
            // All three conditions must hold; a holder at zero amount or a non-consumable item
            // changes nothing and returns false.
            if (itemHolder.Item.Usable == true && itemHolder.Amount > 0 && itemHolder.Item is ConsumableItem)
            {
                ConsumableItem item = itemHolder.Item as ConsumableItem;
                Health = ChangeStat(Health, item.HealthEffect);
                Hunger = ChangeStat(Hunger, item.HungerEffect);
                Thirst = ChangeStat(Thirst, item.ThirstEffect);
                Energy = ChangeStat(Energy, item.EnergyEffect);
                Comfort = ChangeStat(Comfort, item.ComfortEffect);
                Mood = ChangeStat(Mood, item.MoodEffect);
                itemHolder.ChangeAmount(-1);
                // A fully packed item gives back one unit of its PackingItem when used, built
                // through the shared factory.
                if (itemHolder.Item.IsFullPacking)
                {
                    Inventory.Add(FactoryManager.ItemHolderFactory.GetItem(itemHolder.Item.PackingItem, 1));
                }
                return true;
            }
            return false;
        }
        public bool UseEquipmentItem(ItemHolder itemHolder)
        {
            // Equipment only spends one unit here; no stat changes.
            if (itemHolder.Item is EquipmentItem)
            {
                itemHolder.ChangeAmount(-1);
                return true;
            }
            return false;
        }



        /// <summary>
        /// Adds the change and then clamps to 0–100; for example, Hunger 90 with a +25 effect gives
        /// 115, which is stored as 100.
        /// </summary>
        protected float ChangeStat(float statItem, float changeAmount)
        {
            statItem += changeAmount;
            if (statItem < 0)
            {
                statItem = 0;
            }
            if (statItem > 100)
            {
                statItem = 100;
            }
            return statItem;
        }

        // Update is called once per frame
        void Update()
        {
            OnUpdate(Time.deltaTime);
        }

        protected virtual void OnUpdate(float deltaTime)
        {

        }
    }
}
