namespace Assets.Scripts.Models.Items
{
    /// <summary>
    /// Ammunition and the like: used up one at a time by the weapon that needs it.
    /// </summary>
    public class EquipmentItem : ItemBase
    {
    }
}
