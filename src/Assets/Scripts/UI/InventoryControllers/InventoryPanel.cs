using System.Collections.Generic;
using Assets.Scripts.Models;
using UnityEngine;

namespace Assets.Scripts.UI.InventoryControllers
{
    /// <summary>
    /// Shows an inventory's slots as child objects "Slot1", "Slot2"... A click on a slot of a box
    /// moves its stack into the player's inventory; on a slot of the player's own inventory it
    /// feeds an open convert panel (campfire), else wears clothing while the equipment panel
    /// shows, else uses the item.
    /// </summary>
    public class InventoryPanel : UIView
    {
        public Inventory Inventory { get; private set; }
        private readonly List<QuickSlot> _slots = new List<QuickSlot>();

        public void SetInventory(Inventory inventory)
        {
            Inventory = inventory;
        }

        public override void Refresh()
        {
            while (_slots.Count < Inventory.Slots.Count)
            {
                GameObject slot = new GameObject("Slot" + (_slots.Count + 1));
                slot.transform.SetParent(transform, false);
                QuickSlot quickSlot = slot.AddComponent<QuickSlot>();
                quickSlot.Label = slot.AddComponent<UILabel>();
                UIEventListener.Get(slot).onClick += SlotClicked;
                _slots.Add(quickSlot);
            }
            for (int i = 0; i < _slots.Count; i++)
            {
                _slots[i].Item = i < Inventory.Slots.Count ? Inventory.Slots[i] : null;
                _slots[i].UpdateView();
            }
        }

        void Update()
        {
            Refresh();
        }

        private void SlotClicked(GameObject go)
        {
            int index = _slots.IndexOf(go.GetComponent<QuickSlot>());
            ItemHolder itemHolder = _slots[index].Item;
            if (itemHolder == null)
            {
                return;
            }
            PlayerViewController player = GameManager.Player;
            ItemConvertPanel convertPanel = FindObjectOfType<ItemConvertPanel>();
            if (Inventory != player.Inventory)
            {
                if (player.Inventory.Add(itemHolder))
                {
                    Inventory.Slots[index] = null;
                }
            }
            else if (convertPanel != null)
            {
                if (convertPanel.InputInventory.Add(itemHolder))
                {
                    Inventory.Slots[index] = null;
                }
                convertPanel.Refresh();
            }
            else if (player.EquipmentPanel.IsShowing && itemHolder.Item.Category == ItemCategory.Сlothing)
            {
                Inventory.Slots[index] = player.EquipmentPanel.Wear(itemHolder);
            }
            else
            {
                player.UseItem(itemHolder);
            }
            Refresh();
            player.QuickslotsPanel.Refresh();
        }
    }
}
