/*
 * This index order is shared with PartKeys and with a stage's collider and part arrays.
 */
namespace Assets.Scripts.Models.MapConstructions
{
    public enum ConstructionPartType
    {
        LWall,
        RWall,
        UWall,
        DWall,
        Ceiling,
        Stairs
    }
}
