using UnityEngine;

namespace Assets.Scripts.Models.MapConstructions
{
    /// <summary>
    /// Sits on a placed construction part: the name of its item, as the square's stages record it;
    /// the placers hold the door or window it gets.
    /// </summary>
    public class ConstructionPartMarker : MonoBehaviour
    {
        public string ItemName;
        public GameObject DoorPlacer;
        public GameObject WindowPlacer;
        public ConstructionStageController StageController { get; private set; }

        public void Init(ConstructionStageController stageController)
        {
            StageController = stageController;
        }
    }
}
