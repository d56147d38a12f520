using Assets.Scripts.Models;
using UnityEngine;

namespace Assets.Scripts.UI.InventoryControllers
{
    public class ItemConvertPanel : UIView
    {
        public InventoryBase InputInventory;
        public InventoryBase OutputInventory;
        public GameObject StartConvertButton;
        public GameObject StopConvertButton;
    }
}
