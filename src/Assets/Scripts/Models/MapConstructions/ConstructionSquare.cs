using System.Collections.Generic;

namespace Assets.Scripts.Models.MapConstructions
{
    /// <summary>
    /// One 4-unit square of the building grid: its position, height and, a dictionary a stage,
    /// the item name on each of the six part keys (empty for no part).
    /// </summary>
    public class ConstructionSquare
    {
        public const string Lwall = "Lwall";
        public const string Rwall = "Rwall";
        public const string Uwall = "Uwall";
        public const string Dwall = "Dwall";
        public const string Ceil = "Ceil";
        public const string Stairs = "Stairs";
        // The part keys in the order of ConstructionPartType.
        public static readonly string[] PartKeys = { Lwall, Rwall, Uwall, Dwall, Ceil, Stairs };

        public int PosX { get; private set; }
        public int PosZ { get; private set; }
        public float Height;
        public List<Dictionary<string, string>> StagesList = new List<Dictionary<string, string>>();
        public bool IsDestroyed { get; private set; }

        public void SetPosition(int posX, int posZ)
        {
            PosX = posX;
            PosZ = posZ;
        }

        public void ClearDestroy()
        {
            IsDestroyed = true;
        }
    }
}
