namespace Assets.Scripts.Controllers.PlayerActions
{
    /// <summary>
    /// A punch with an empty hand.
    /// </summary>
    public class HandAttack : BasePlayerAction
    {
    }
}
