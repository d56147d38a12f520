using UnityEngine;

namespace Assets.Scripts.Models.MapConstructions
{
    /// <summary>
    /// Marks a slot collider of a foundation stage with the kind of part it takes.
    /// </summary>
    public class ConstructionObjectPlaceController : MonoBehaviour
    {
        public ConstructionObjectType ConstrObjType;
    }
}
