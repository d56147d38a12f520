/*
 * Maps each ClothingCategory to a clickable label and to one of the inventory's four clothing slot
 * fields. Slot returns that field by reference, so Wear and TakeOff write it in place. Init builds
 * one child label per enum value, and Update calls Refresh every frame so the labels follow slot
 * changes made elsewhere.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Controllers;
using Assets.Scripts.Models;
using Assets.Scripts.Models.CharsEffects;
using UnityEngine;

namespace Assets.Scripts.UI.InventoryControllers
{
    /// <summary>
    /// The player's four clothing slots, a labelled child object each ("Hat", "Vest", "Pants",
    /// "Boots"); a click on one takes its piece off, back into the inventory.
    /// </summary>
    public class EquipmentPanel : UIView
    {
        private readonly Dictionary<ClothingCategory, UILabel> _labels = new Dictionary<ClothingCategory, UILabel>();

        public override void Init(GameManager gameManager)
        {
            base.Init(gameManager);
            foreach (ClothingCategory category in Enum.GetValues(typeof(ClothingCategory)))
            {
                GameObject slot = new GameObject(category.ToString());
                slot.transform.SetParent(transform, false);
                _labels[category] = slot.AddComponent<UILabel>();
                ClothingCategory slotCategory = category;
                UIEventListener.Get(slot).onClick += go => TakeOff(slotCategory);
            }
        }

        /// <summary>
        /// Puts the clothing into its slot and returns what was worn there, or null.
        /// </summary>
        public ItemHolder Wear(ItemHolder clothing)
        {
            // A ref local: assigning slot below writes the Inventory field itself, not a copy.
            ref ItemHolder slot = ref Slot(clothing.Item.ClothingCategory);
            // A swap: the previous piece, or null, is returned so that InventoryPanel can put it
            // back in the slot the new piece came from.
            ItemHolder worn = slot;
            slot = clothing;
            return worn;
        }

        public override void Refresh()
        {
            foreach (KeyValuePair<ClothingCategory, UILabel> label in _labels)
            {
                ItemHolder worn = Slot(label.Key);
                // An empty slot shows as, for example, "Hat: -".
                label.Value.text = label.Key + ": " + (worn == null ? "-" : worn.Item.Name);
            }
        }

        void Update()
        {
            Refresh();
        }

        private void TakeOff(ClothingCategory category)
        {
            ref ItemHolder slot = ref Slot(category);
            // The slot is cleared only if the inventory accepts the piece; when the inventory is
            // full, the piece stays worn.
            if (slot != null && GameManager.Player.Inventory.Add(slot))
            {
                slot = null;
            }
        }

        private ref ItemHolder Slot(ClothingCategory category)
        {
            Inventory inventory = GameManager.Player.Inventory;
            switch (category)
            {
                case ClothingCategory.Hat:
                    return ref inventory.HatSlot;
                case ClothingCategory.Vest:
                    return ref inventory.VestSlot;
                case ClothingCategory.Pants:
                    return ref inventory.PantsSlot;
                // Boots, and any other category value, fall through to the boots slot.
                default:
                    return ref inventory.BootsSlot;
            }
        }
    }
}
