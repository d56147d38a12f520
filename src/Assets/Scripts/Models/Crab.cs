/*
 * Gives a crab's carcass a loot box with a single Meat entry, set up in the same order as
 * Animal.SetDeadReward: slots, items, name, Init, then Undestroyable.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Models
{
    public class Crab : Animal
    {
        protected override void SetDeadReward(Collider colliderObj)
        {
            var inventory = colliderObj.gameObject.AddComponent<InventoryBox>();
            inventory.MaxSlots = 8;
            inventory.InitialItems = new Dictionary<string, int>();
            inventory.InitialItems["Meat"] = Random.Range(1, 2);
            inventory.Name = AnimalName;
            inventory.Init(Player.GameManager);
            inventory.Undestroyable = true;
        }
    }
}
