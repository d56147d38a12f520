using Assets.Scripts.Models.Items;

namespace Assets.Scripts.Models
{
    /// <summary>
    /// An item used up to change the character's stats; it is Usable.
    /// </summary>
    public class ConsumableItem : ItemBase
    {
        public float HealthEffect { get; protected set; }
        public float HungerEffect { get; protected set; }
        public float ThirstEffect { get; protected set; }
        public float EnergyEffect { get; protected set; }
        public float ComfortEffect { get; protected set; }
        public float MoodEffect { get; protected set; }

        public ConsumableItem()
        {
            Usable = true;
        }
    }
}
