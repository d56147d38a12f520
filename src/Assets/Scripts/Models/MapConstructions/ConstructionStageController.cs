/*
 * Tracks what is built on one stage of a foundation. Six slot colliders, six part fields and the
 * square's six part keys share one index order, so a collider's array position picks both the
 * field to set and the key to write. That same index also travels as PartId in the part message.
 * Placing a part hides its slot, records the marker's item name in the square's stage dictionary
 * and may open the next stage, while clearing writes an empty name back. Init must run before any
 * placement, because _foundation supplies the square and the message sender.
 */
using System;
using Assets.Scripts.Multiplayer.JsonMessages;
using Assets.Scripts.Multiplayer.JsonMessages.InternalData;
using UnityEngine;

namespace Assets.Scripts.Models.MapConstructions
{
    /// <summary>
    /// One stage of a foundation: its six slot colliders and the parts placed on them, in the
    /// order of ConstructionPartType.
    /// </summary>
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

        private ConstructionFoundationController _foundation;
        private int _stage;
        private bool _showSlots;

        /// <summary>
        /// The array is built anew on each read, so it reflects the current field values; indices 0
        /// to 5 follow ConstructionPartType.
        /// </summary>
        private BoxCollider[] Colliders
        {
            get { return new[] { LWallCollider, RWallCollider, UWallCollider, DWallCollider, CeilingCollider, StairsCollider }; }
        }

        private GameObject[] Parts
        {
            get { return new[] { LWall, RWall, UWall, DWall, Ceiling, Stairs }; }
        }

        public void Init(ConstructionFoundationController foundation, int stage)
        {
            _foundation = foundation;
            _stage = stage;
        }

        /// <summary>
        /// Construction mode: the free slots are shown, else all are hidden.
        /// </summary>
        public void ShowSlots(bool show)
        {
            _showSlots = show;
            UpdateColliders();
        }

        public void UpdateColliders()
        {
            BoxCollider[] colliders = Colliders;
            GameObject[] parts = Parts;
            for (int i = 0; i < colliders.Length; i++)
            {
                // A slot shows only in construction mode and only while it is empty: with slots
                // shown and LWall placed, index 0 hides and the other five show.
                colliders[i].gameObject.SetActive(_showSlots && parts[i] == null);
            }
        }

        /// <summary>
        /// A ceiling opens the next stage.
        /// </summary>
        public void CheckMaxStage()
        {
            // With three stages, a ceiling on stage 1 activates stage 2; on stage 2 the bound
            // check stops it, since there is no stage 3. Nothing here deactivates a stage.
            if (Ceiling != null && _stage + 1 < _foundation.StagesControllers.Count)
            {
                _foundation.StagesControllers[_stage + 1].gameObject.SetActive(true);
            }
        }

        public bool CanPlace(BoxCollider slotCollider)
        {
            // IndexOf gives -1 for a collider from another stage or foundation, so CanPlace
            // returns false instead of indexing out of range.
            int i = Array.IndexOf(Colliders, slotCollider);
            return i >= 0 && Parts[i] == null;
        }

        /// <summary>
        /// Records the part on the slot of that collider and in the square's stage; a part placed
        /// here, not from a message, is sent to the other players.
        /// </summary>
        public void SetConstructionPart(GameObject part, BoxCollider slotCollider, bool fromMessage = false)
        {
            // Preconditions: the collider must be one of this stage's six, as CanPlace checks, and
            // the part must carry a ConstructionPartMarker.
            int i = Array.IndexOf(Colliders, slotCollider);
            SetPart((ConstructionPartType)i, part);
            ConstructionPartMarker marker = part.GetComponent<ConstructionPartMarker>();
            marker.Init(this);
            // Example: a part on RWallCollider gives i = 1, which sets RWall and writes the part's
            // ItemName under the Rwall key of this stage's dictionary.
            _foundation.Square.StagesList[_stage][ConstructionSquare.PartKeys[i]] = marker.ItemName;
            // The field is set first, so this call hides the now-filled slot and the next call can
            // see a newly placed ceiling.
            UpdateColliders();
            CheckMaxStage();
            // Parts placed from a received message skip this step, so they are not sent back out.
            if (!fromMessage)
            {
                JM_CreateConstructionPart message = new JM_CreateConstructionPart();
                message.ConstructionParts.Add(new ConstructionPartChangeCommand
                {
                    PosX = _foundation.Square.PosX, PosZ = _foundation.Square.PosZ, Stage = _stage,
                    ItemName = marker.ItemName, PartId = i
                });
                _foundation.GameManager.JsonMessagesManager.SendMessageToAll(fastJSON.JSON.Instance.ToJSON(message));
            }
        }

        public void ClearPart(ConstructionPartType partType)
        {
            // The part is destroyed only if one is there, but the field, the square's key and the
            // slot are reset either way, so clearing an empty slot still writes an empty string.
            GameObject part = Parts[(int)partType];
            if (part != null)
            {
                Destroy(part);
            }
            SetPart(partType, null);
            _foundation.Square.StagesList[_stage][ConstructionSquare.PartKeys[(int)partType]] = "";
            UpdateColliders();
        }

        /// <summary>
        /// Destroys every placed part.
        /// </summary>
        public void ClearAll()
        {
            // Leaves the fields and the square's stage entries as they are; the foundation's Clear
            // destroys the whole object right after this call.
            foreach (GameObject part in Parts)
            {
                if (part != null)
                {
                    Destroy(part);
                }
            }
        }

        private void SetPart(ConstructionPartType partType, GameObject part)
        {
            // A value outside the six named cases matches nothing and leaves every field
            // unchanged.
            switch (partType)
            {
                case ConstructionPartType.LWall:
                    LWall = part;
                    break;
                case ConstructionPartType.RWall:
                    RWall = part;
                    break;
                case ConstructionPartType.UWall:
                    UWall = part;
                    break;
                case ConstructionPartType.DWall:
                    DWall = part;
                    break;
                case ConstructionPartType.Ceiling:
                    Ceiling = part;
                    break;
                case ConstructionPartType.Stairs:
                    Stairs = part;
                    break;
            }
        }
    }
}
