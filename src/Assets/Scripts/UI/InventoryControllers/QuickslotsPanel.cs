using System.Collections.Generic;
using Assets.Scripts.Controllers;
using Assets.Scripts.Models;
using UnityEngine;

namespace Assets.Scripts.UI.InventoryControllers
{
    /// <summary>
    /// Shows the first slots of the player's inventory; a click on one makes it the active slot and
    /// uses its item.
    /// </summary>
    public class QuickslotsPanel : MonoBehaviour
    {
        public List<QuickSlot> Slots = new List<QuickSlot>();
        public QuickSlot ActiveSlot { get; private set; }
        private GameManager _gameManager;
        private Inventory _inventory;

        public void Init(GameManager gameManager)
        {
            _gameManager = gameManager;
            for (int i = 0; i < Slots.Count; i++)
            {
                UIEventListener.Get(Slots[i].gameObject).onClick += SlotClicked;
            }
        }

        public void SetInventory(Inventory inventory)
        {
            _inventory = inventory;
            Refresh();
        }

        public void Refresh()
        {
            for (int i = 0; i < Slots.Count; i++)
            {
                Slots[i].Item = i < _inventory.Slots.Count ? _inventory.Slots[i] : null;
                Slots[i].UpdateView();
            }
            if (ActiveSlot != null && ActiveSlot.Item == null)
            {
                ActiveSlot = null;
            }
        }

        // A pick-up or a craft changes the inventory without telling the panel.
        void Update()
        {
            Refresh();
        }

        private void SlotClicked(GameObject go)
        {
            ActiveSlot = go.GetComponent<QuickSlot>();
            _gameManager.Player.UseItem(ActiveSlot.Item);
            _gameManager.Player.PrevSelectedItem = ActiveSlot.Item != null ? ActiveSlot.Item.Item : null;
            Refresh();
        }
    }
}
