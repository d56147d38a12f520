/*
 * Names the two kinds of craft resource: stone and wood.
 */
namespace Assets.Scripts.Controllers.CraftResources
{
    public enum CraftResourceType
    {
        Stone,
        Wood
    }
}
