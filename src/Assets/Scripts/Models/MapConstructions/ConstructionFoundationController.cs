using System;
using System.Collections.Generic;
using Assets.Scripts.Controllers;
using Assets.Scripts.Models.Items;
using UnityEngine;

namespace Assets.Scripts.Models.MapConstructions
{
    public class ConstructionFoundationController : MonoBehaviour
    {
        public List<ConstructionStageController> StagesControllers = new List<ConstructionStageController>();
        public event Action OnDestroyAction;

        public void Init(ConstructionSquare square, GameManager gameManager, ConstructionItem item)
        {
            throw new NotImplementedException();
        }

        public void Clear()
        {
            throw new NotImplementedException();
        }

        public void EnableConstructionMode(bool enable)
        {
            throw new NotImplementedException();
        }

        public void SendCreateInMPMessage()
        {
            throw new NotImplementedException();
        }
    }
}
