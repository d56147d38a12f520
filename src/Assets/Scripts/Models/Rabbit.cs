/*
 * Replaces the base loot with a rabbit's smaller box of Meat, 1–2 Cloth and 3–8 Jir (Unity's
 * integer Random.Range excludes the upper bound), set up in the same order as
 * Animal.SetDeadReward.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Models
{
    public class Rabbit : Animal
    {
        protected override void SetDeadReward(Collider colliderObj)
        {
            var inventory = colliderObj.gameObject.AddComponent<InventoryBox>();
            inventory.MaxSlots = 8;
            inventory.InitialItems = new Dictionary<string, int>();
            inventory.InitialItems["Meat"] = Random.Range(1, 2);
            inventory.InitialItems["Cloth"] = Random.Range(1, 3);
            inventory.InitialItems["Jir"] = Random.Range(3, 9);
            inventory.Name = AnimalName;
            inventory.Init(Player.GameManager);
            inventory.Undestroyable = true;
        }
    }
}
