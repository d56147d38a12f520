using UnityEngine;

namespace Assets.Scripts.Models.MapConstructions
{
    public class ConstructionStageController : MonoBehaviour
    {
        public GameObject LWall;
        public GameObject RWall;
        public GameObject UWall;
        public GameObject DWall;
        public GameObject Ceiling;
        public GameObject Stairs;

        public BoxCollider LWallCollider;
        public BoxCollider RWallCollider;
        public BoxCollider UWallCollider;
        public BoxCollider DWallCollider;
        public BoxCollider CeilingCollider;
        public BoxCollider StairsCollider;

        public void UpdateColliders()
        {
            throw new System.NotImplementedException();
        }

        public void CheckMaxStage()
        {
            throw new System.NotImplementedException();
        }

        public bool CanPlace(BoxCollider slotCollider)
        {
            throw new System.NotImplementedException();
        }

        public void SetConstructionPart(GameObject part, BoxCollider slotCollider, bool fromMessage = false)
        {
            throw new System.NotImplementedException();
        }

        public void ClearPart(ConstructionPartType partType)
        {
            throw new System.NotImplementedException();
        }
    }
}
