namespace Assets.Scripts.UI.InventoryControllers
{
    public class EquipmentPanel : UIView
    {
    }
}
