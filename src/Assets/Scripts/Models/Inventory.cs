namespace Assets.Scripts.Models
{
    /// <summary>
    /// The player's inventory: its slots and the four clothing slots.
    /// </summary>
    public class Inventory : InventoryBase
    {
        public ItemHolder BootsSlot;
        public ItemHolder VestSlot;
        public ItemHolder HatSlot;
        public ItemHolder PantsSlot;

        public Inventory()
        {
            MaxSlotsAmount = 24;
        }
    }
}
