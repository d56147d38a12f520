/*
 * Ties a ConstructionSquare to the stage controllers on this object, in stage order. Init must run
 * first: it fills the square's StagesList up to one dictionary per stage, gives each stage its
 * index and matches slot visibility to the player's construction mode. Stages then record parts
 * into the square through Square and send messages through GameManager. Clear tears everything
 * down and flags the square as destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Controllers;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Multiplayer.JsonMessages;
using UnityEngine;

namespace Assets.Scripts.Models.MapConstructions
{
    /// <summary>
    /// A foundation on one construction square; its stages, in order, hold the parts built on it.
    /// </summary>
    public class ConstructionFoundationController : MonoBehaviour
    {
        public List<ConstructionStageController> StagesControllers = new List<ConstructionStageController>();
        public event Action OnDestroyAction;
        public ConstructionSquare Square { get; private set; }
        public GameManager GameManager { get; private set; }

        /// <summary>
        /// A new square gets one dictionary a stage with every part key empty; a rebuilt square
        /// keeps its own.
        /// </summary>
        public void Init(ConstructionSquare square, GameManager gameManager, ConstructionItem item)
        {
            Square = square;
            GameManager = gameManager;
            // Example: three stages and a new square with no entries add three dictionaries, while
            // a square already holding three adds none; entries beyond the stage count are kept.
            // This must run before any stage records a part, because stages index StagesList by
            // their stage number.
            for (int i = square.StagesList.Count; i < StagesControllers.Count; i++)
            {
                square.StagesList.Add(ConstructionSquare.PartKeys.ToDictionary(key => key, key => ""));
            }
            for (int i = 0; i < StagesControllers.Count; i++)
            {
                StagesControllers[i].Init(this, i);
            }
            EnableConstructionMode(gameManager.Player.IsConstructionMode);
        }

        void OnDestroy()
        {
            // The event is null when nobody has subscribed, so this check avoids a
            // NullReferenceException.
            if (OnDestroyAction != null)
            {
                OnDestroyAction();
            }
        }

        public void Clear()
        {
            foreach (ConstructionStageController stage in StagesControllers)
            {
                stage.ClearAll();
            }
            // Unity destroys the object only at the end of the frame, so the square is flagged
            // right away and OnDestroyAction fires later.
            Destroy(gameObject);
            Square.ClearDestroy();
        }

        public void EnableConstructionMode(bool enable)
        {
            foreach (ConstructionStageController stage in StagesControllers)
            {
                stage.ShowSlots(enable);
            }
        }

        public void SendCreateInMPMessage()
        {
            JM_CreateFoundation message = new JM_CreateFoundation { PosX = Square.PosX, PosZ = Square.PosZ, Height = Square.Height };
            // The message carries only the position and height, with no stage contents.
            GameManager.JsonMessagesManager.SendMessageToAll(fastJSON.JSON.Instance.ToJSON(message));
        }
    }
}
