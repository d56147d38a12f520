/*
 * Mirrors a converter's input and output inventories into fixed lists of QuickSlots, and only the
 * output slots are clickable here. While this panel is in the scene, InventoryPanel adds items to
 * InputInventory and then calls Refresh.
 */
using System.Collections.Generic;
using Assets.Scripts.Controllers;
using Assets.Scripts.Models;
using UnityEngine;

namespace Assets.Scripts.UI.InventoryControllers
{
    /// <summary>
    /// The panel of a converter such as the campfire: its input and output slots, and start and
    /// stop. A click on an output slot moves that stack into the player's inventory.
    /// </summary>
    public class ItemConvertPanel : UIView
    {
        public InventoryBase InputInventory;
        public InventoryBase OutputInventory;
        public GameObject StartConvertButton;
        public GameObject StopConvertButton;
        public List<QuickSlot> InputSlots = new List<QuickSlot>();
        public List<QuickSlot> OutputSlots = new List<QuickSlot>();

        public override void Init(GameManager gameManager)
        {
            base.Init(gameManager);
            foreach (QuickSlot slot in OutputSlots)
            {
                UIEventListener.Get(slot.gameObject).onClick += OutputSlotClicked;
            }
        }

        public override void Refresh()
        {
            ShowSlots(InputInventory, InputSlots);
            ShowSlots(OutputInventory, OutputSlots);
        }

        private static void ShowSlots(InventoryBase inventory, List<QuickSlot> slots)
        {
            for (int i = 0; i < slots.Count; i++)
            {
                // QuickSlots beyond the inventory's slot count show empty; for example, 3
                // QuickSlots over 2 stacks leave the third blank.
                slots[i].Item = i < inventory.Slots.Count ? inventory.Slots[i] : null;
                slots[i].UpdateView();
            }
        }

        private void OutputSlotClicked(GameObject go)
        {
            // The index of the clicked QuickSlot doubles as the output slot index, so OutputSlots
            // must be ordered like OutputInventory.Slots.
            int i = OutputSlots.IndexOf(go.GetComponent<QuickSlot>());
            ItemHolder holder = OutputInventory.Slots[i];
            if (holder != null && GameManager.Player.Inventory.Add(holder))
            {
                OutputInventory.Slots[i] = null;
                Refresh();
                // Both player views are refreshed as well, because the stack now lives in the
                // player's inventory.
                GameManager.Player.InventoryPanel.Refresh();
                GameManager.Player.QuickslotsPanel.Refresh();
            }
        }
    }
}
