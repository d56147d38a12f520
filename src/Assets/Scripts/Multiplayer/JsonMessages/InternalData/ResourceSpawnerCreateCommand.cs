/*
 * Creation data for one resource spawner: prefab name, amount and float world position.
 */
namespace Assets.Scripts.Multiplayer.JsonMessages.InternalData
{
    public class ResourceSpawnerCreateCommand
    {
        public string PrefabName;
        public int Amount;
        public float PosX;
        public float PosY;
        public float PosZ;
    }
}
