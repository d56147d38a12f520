using System;
using System.Collections.Generic;

namespace Assets.Scripts.Models
{
    /// <summary>
    /// A fixed number of slots holding item stacks. A slot that is null or holds an amount of 0
    /// counts as empty.
    /// </summary>
    public class InventoryBase
    {
        public int MaxSlotsAmount;
        public List<ItemHolder> Slots = new List<ItemHolder>();

        public void Init()
        {
            Slots = new List<ItemHolder>();
            for (int i = 0; i < MaxSlotsAmount; i++)
            {
                Slots.Add(null);
            }
        }

        /// <summary>
        /// A stackable item joins the stack of the same item (equal Name); otherwise the holder
        /// takes the first empty slot. False when there is no room.
        /// </summary>
        public bool Add(ItemHolder itemHolder)
        {
            if (itemHolder == null || itemHolder.Item == null)
            {
                return false;
            }
            if (itemHolder.Item.IsStackable)
            {
                foreach (ItemHolder slot in Slots)
                {
                    if (!IsEmpty(slot) && slot.Item.Equals(itemHolder.Item))
                    {
                        slot.ChangeAmount(itemHolder.Amount);
                        return true;
                    }
                }
            }
            for (int i = 0; i < Slots.Count; i++)
            {
                if (IsEmpty(Slots[i]))
                {
                    Slots[i] = itemHolder;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The total amount of the items of this type (or derived from it).
        /// </summary>
        public int GetAmountResource(Type itemType)
        {
            int amount = 0;
            foreach (ItemHolder slot in Slots)
            {
                if (!IsEmpty(slot) && itemType.IsInstanceOfType(slot.Item))
                {
                    amount += slot.Amount;
                }
            }
            return amount;
        }

        /// <summary>
        /// The first stack of this item type holding at least amount, or null.
        /// </summary>
        public ItemHolder GetItemHolder(Type itemType, int amount)
        {
            foreach (ItemHolder slot in Slots)
            {
                if (!IsEmpty(slot) && itemType.IsInstanceOfType(slot.Item) && slot.Amount >= amount)
                {
                    return slot;
                }
            }
            return null;
        }

        /// <summary>
        /// Takes amount items of this type, from the first stacks on, emptying the slots it uses
        /// up. Takes nothing and returns false when the inventory holds less than amount.
        /// </summary>
        public bool RemoveResource(Type itemType, int amount)
        {
            if (GetAmountResource(itemType) < amount)
            {
                return false;
            }
            for (int i = 0; i < Slots.Count && amount > 0; i++)
            {
                ItemHolder slot = Slots[i];
                if (IsEmpty(slot) || !itemType.IsInstanceOfType(slot.Item))
                {
                    continue;
                }
                int taken = Math.Min(slot.Amount, amount);
                slot.ChangeAmount(-taken);
                amount -= taken;
                if (slot.Amount == 0)
                {
                    Slots[i] = null;
                }
            }
            return true;
        }

        private static bool IsEmpty(ItemHolder slot)
        {
            return slot == null || slot.Item == null || slot.Amount <= 0;
        }
    }
}
