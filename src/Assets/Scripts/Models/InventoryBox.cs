/*
 * Gives a scene object its own inventory, capped at MaxSlots and seeded from InitialItems.
 * GetInventory builds it on first use if Init has not run yet. Each Init call starts from a new
 * empty inventory, which drops any earlier contents.
 */
using System.Collections.Generic;
using Assets.Scripts.Controllers;
using UnityEngine;

namespace Assets.Scripts.Models
{
    /// <summary>
    /// A box in the world (a chest, an animal's remains) whose inventory starts with InitialItems,
    /// item ids mapped to amounts.
    /// </summary>
    public class InventoryBox : MonoBehaviour
    {
        public int MaxSlots = 8;
        public Dictionary<string, int> InitialItems = new Dictionary<string, int>();
        public string Name;
        public bool Undestroyable;
        private Inventory _inventory;

        public void Init(GameManager gameManager)
        {
            _inventory = new Inventory();
            _inventory.MaxSlotsAmount = MaxSlots;
            _inventory.Init();
            // A null map leaves the inventory empty but still usable.
            if (InitialItems == null)
            {
                return;
            }
            foreach (KeyValuePair<string, int> item in InitialItems)
            {
                // Zero or negative amounts are skipped: {A: 3, B: 0} adds only three of A.
                if (item.Value > 0)
                {
                    _inventory.Add(FactoryManager.ItemHolderFactory.GetItem(item.Key, item.Value));
                }
            }
        }

        public Inventory GetInventory()
        {
            if (_inventory == null)
            {
                Init(null);
            }
            return _inventory;
        }
    }
}
