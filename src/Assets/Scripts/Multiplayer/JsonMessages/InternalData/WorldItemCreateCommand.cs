/*
 * Creation data for one world item: item type, amount and float world position.
 */
namespace Assets.Scripts.Multiplayer.JsonMessages.InternalData
{
    public class WorldItemCreateCommand
    {
        public string ItemType;
        public int Amount;
        public float PosX;
        public float PosY;
        public float PosZ;
    }
}
