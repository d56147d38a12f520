namespace Assets.Scripts.UI
{
    /// <summary>
    /// Shown when the player has died.
    /// </summary>
    public class AfterDeathPanel : UIView
    {
    }
}
