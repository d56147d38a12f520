using UnityEngine;

namespace Assets.Scripts.UI.InventoryControllers
{
    /// <summary>
    /// One slot of the quick slots panel, showing its stack as "Name xAmount".
    /// </summary>
    public class QuickSlot : MonoBehaviour
    {
        public ItemHolder Item;
        public UILabel Label;

        public void UpdateView()
        {
            if (Item != null && Item.Amount <= 0)
            {
                Item = null;
            }
            Label.text = Item == null ? string.Empty : Item.Item.Name + " x" + Item.Amount;
        }
    }
}
