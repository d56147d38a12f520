/*
 * Records each object the player places with its item, and sets up a placed inventory box with the
 * game manager.
 */
using System.Collections.Generic;
using Assets.Scripts.Models;
using Assets.Scripts.Models.Items;
using UnityEngine;

namespace Assets.Scripts.Controllers
{
    /// <summary>
    /// Keeps what the player has put on the ground.
    /// </summary>
    public class GroundPlacedItemsController
    {
        private readonly GameManager _gameManager;
        public Dictionary<GameObject, ItemBase> PlacedItems = new Dictionary<GameObject, ItemBase>();

        public GroundPlacedItemsController(GameManager gameManager)
        {
            _gameManager = gameManager;
        }

        public void ItemPlaced(ItemBase item, GameObject placedObject)
        {
            // Keyed by the placed object, so placing the same object again replaces its item.
            PlacedItems[placedObject] = item;
            InventoryBox box = placedObject.GetComponent<InventoryBox>();
            if (box != null)
            {
                box.Init(_gameManager);
            }
        }
    }
}
