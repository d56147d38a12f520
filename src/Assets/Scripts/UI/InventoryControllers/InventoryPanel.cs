using Assets.Scripts.Models;

namespace Assets.Scripts.UI.InventoryControllers
{
    public class InventoryPanel : UIView
    {
        public Inventory Inventory { get; private set; }

        public void SetInventory(Inventory inventory)
        {
            Inventory = inventory;
        }
    }
}
