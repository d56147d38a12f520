namespace Assets.Scripts.Models.Items.ItemEffects
{
    /// <summary>
    /// Worn, it takes its EffectPoints off the damage the character receives.
    /// </summary>
    public class ItemEffectDamageResistance : BaseItemEffect
    {
    }
}
