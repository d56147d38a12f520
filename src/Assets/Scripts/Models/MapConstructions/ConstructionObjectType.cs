/*
 * The kinds of slot that a ConstructionObjectPlaceController assigns to a collider.
 */
namespace Assets.Scripts.Models.MapConstructions
{
    public enum ConstructionObjectType
    {
        Foundation,
        Wall,
        Ceiling,
        Stairs
    }
}
