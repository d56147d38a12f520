/*
 * Keeps the list of building squares on a 4-unit grid and the foundation object spawned for each,
 * and turns network messages into scene objects. Positions are snapped to a cell origin by
 * flooring, and squares are matched by that integer origin in linear scans. CreateFoundation and
 * RebuildMapConstructions spawn a foundation per square and hook its destroy event to
 * RefreshMapConstructions, which prunes destroyed squares. RebuildMapConstructions also spawns
 * each stored wall, ceiling and stair part. Later part changes go through GetStageController,
 * which needs the square already linked in SqToContrLink, so a foundation must exist before parts
 * are added or cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Models;
using Assets.Scripts.Models.Items;
using Assets.Scripts.Models.Items.Construction;
using Assets.Scripts.Models.MapConstructions;
using Assets.Scripts.Multiplayer.JsonMessages;
using Assets.Scripts.Multiplayer.JsonMessages.InternalData;
using UnityEngine;

namespace Assets.Scripts.Controllers
{
    public class ConstructionManager : MonoBehaviour
    {

        /// <summary>
        /// Every known square, filled by PlaceFoundation, CreateFoundation and
        /// RebuildMapConstructions; GetSquare and IsPlaceBusy scan it in order, so the first square
        /// with a given origin wins.
        /// </summary>
        public List<ConstructionSquare> ConstructionSquares = new List<ConstructionSquare>();
        /// <summary>
        /// Links each square to the controller on its spawned foundation; entries are added only
        /// when a foundation is instantiated, so squares added by PlaceFoundation get no entry
        /// here.
        /// </summary>
        public Dictionary<ConstructionSquare, ConstructionFoundationController> SqToContrLink = new Dictionary<ConstructionSquare, ConstructionFoundationController>();
        /// <summary>
        /// Prefab cache keyed by item name, filled the first time a name is placed, so each prefab
        /// is loaded from Resources once per name.
        /// </summary>
        public Dictionary<String, GameObject> ConstructionPrefabsDict = new Dictionary<string, GameObject>();
        /// <summary>
        /// Loaded lazily by CreateFoundation only; RebuildMapConstructions loads its own copy on
        /// each call.
        /// </summary>
        private GameObject _foundationPrefab;
        private GameManager _gameManager;


        /// <summary>
        /// Edge length of one grid cell in world units; every snap divides by it.
        /// </summary>
        public static float SquareSize = 4;

        /// <summary>
        /// The manager is handed to every foundation controller's Init, so foundations spawned
        /// before this call receive null.
        /// </summary>
        public void Init(GameManager gameManager)
        {
            _gameManager = gameManager;
        }

        /// <summary>
        /// Snaps a world point to its grid cell, then picks the item's slot in that cell nearest
        /// the point. For x = 9.7 the floor is 9, so the cell origin is 8 and the local x is 1.7;
        /// for x = -1.5 the cell origin is -4. Returns Vector3.zero when the item has no slots.
        /// </summary>
        public static Vector3 GetConstrItemPos(ConstructionItem item, Vector3 samplePos)
        {
            // Floor rather than an int cast keeps negative points in the cell below zero: for x =
            // -1, x / 4 = -0.25 floors to -1, origin -4, whereas truncation would give 0.
            float x = Mathf.Floor(samplePos.x);
            x = Mathf.Floor(x / SquareSize) * SquareSize;

            float z = Mathf.Floor(samplePos.z);
            z = Mathf.Floor(z / SquareSize) * SquareSize;

            // Point relative to the cell origin, the same frame as PositionsInBuildSquare; y is
            // carried unchanged because slots only choose x and z.
            Vector3 sideSamplePos = new Vector3(samplePos.x - x, samplePos.y, samplePos.z - z);
            if (item.PositionsInBuildSquare == null || item.PositionsInBuildSquare.Count == 0)
            {
                return Vector3.zero;
            }
            // Seeds the search with the first slot; only a strictly smaller distance replaces it,
            // so on a tie the earlier slot in the list is kept.
            Vector3 sidePos = item.PositionsInBuildSquare[0];
            float magn = (sideSamplePos - sidePos).magnitude;
            foreach (var conPos in item.PositionsInBuildSquare)
            {
                float m = (sideSamplePos - conPos).magnitude;
                if (m < magn)
                {
                    magn = m;
                    sidePos = conPos;
                }
            }
            // The slot offset is added back to the cell origin; the returned y is the sample's y,
            // not the slot's.
            return new Vector3(x + sidePos.x, samplePos.y, z + sidePos.z);
        }

        /// <summary>
        /// Reports whether any square already has the cell origin of samplePos, e.g. 13.2 floors to
        /// 13 and snaps to 12. Height is ignored, so a square at any y in that cell counts as busy.
        /// </summary>
        public bool IsPlaceBusy(Vector3 samplePos)
        {
            float x = Mathf.Floor(samplePos.x);
            x = Mathf.Floor(x / SquareSize) * SquareSize;

            float z = Mathf.Floor(samplePos.z);
            z = Mathf.Floor(z / SquareSize) * SquareSize;

            int posX = (int)x;
            int posZ = (int)z;

            foreach (ConstructionSquare constructionSquare in ConstructionSquares)
            {
                if (constructionSquare.PosX == posX && constructionSquare.PosZ == posZ)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Snaps pos to its cell and records a new square there at pos.y. It spawns no foundation,
        /// adds no SqToContrLink entry and does not check IsPlaceBusy, so a second call for the
        /// same cell adds a second square.
        /// </summary>
        public ConstructionSquare PlaceFoundation(Vector3 pos)
        {
            float x = Mathf.Floor(pos.x);
            x = Mathf.Floor(x / SquareSize) * SquareSize;

            float z = Mathf.Floor(pos.z);
            z = Mathf.Floor(z / SquareSize) * SquareSize;

            int posX = (int)x;
            int posZ = (int)z;

            ConstructionSquare square = new ConstructionSquare();
            square.SetPosition(posX, posZ);
            square.Height = pos.y;

            ConstructionSquares.Add(square);
            return square;

        }

        /// <summary>
        /// Builds a square and its wooden foundation from a network message; the message
        /// coordinates are used as given and are not snapped to the grid. A null message does
        /// nothing.
        /// </summary>
        public void CreateFoundation(JM_CreateFoundation message)
        {
            if (message != null)
            {
                WoodFoundation constrItem = new WoodFoundation();

                // The prefab path comes from a WoodFoundation instance and is loaded once, then
                // reused by later calls.
                if (_foundationPrefab == null)
                {
                    _foundationPrefab = Resources.Load<GameObject>(constrItem.ConstructionPrefab);
                }
                ConstructionSquare square = new ConstructionSquare();
                square.SetPosition(message.PosX, message.PosZ);
                square.Height = message.Height;
                // New foundations start with no stored stages, unlike rebuilt ones, which take
                // StagesList from the message.
                square.StagesList = new List<Dictionary<string, string>>();

                ConstructionSquares.Add(square);

                // Spawned at the origin; its position is set last, after Init and the destroy
                // hook.
                GameObject newFoundation = Instantiate(_foundationPrefab, Vector3.zero, Quaternion.identity) as GameObject;

                SqToContrLink[square] = newFoundation.GetComponent<ConstructionFoundationController>();
                SqToContrLink[square].Init(square, _gameManager, constrItem);
                // When the foundation is destroyed, RefreshMapConstructions removes the squares
                // flagged IsDestroyed from ConstructionSquares.
                SqToContrLink[square].OnDestroyAction += RefreshMapConstructions;
                // Placed at the cell origin plus the first foundation slot, at the square's
                // height; e.g. origin (8, 12) with slot (2, 0, 2) gives (10, Height, 14).
                Vector3 nextPos = new Vector3(square.PosX + constrItem.PositionsInBuildSquare[0].x, square.Height, square.PosZ + constrItem.PositionsInBuildSquare[0].z);
                newFoundation.transform.localPosition = nextPos;
            }
        }

        /// <summary>
        /// With a message, replaces ConstructionSquares by the squares it lists; without one,
        /// respawns objects for the squares already held.
        /// </summary>
        public void RebuildMapConstructions(JM_CreateConstructions incomingInfo = null)
        {
            if (incomingInfo != null)
            {
                ConstructionSquares = new List<ConstructionSquare>();

                foreach (ConstructionSquareCreateCommand constrCommand in incomingInfo.Constructions)
                {
                    ConstructionSquare square = new ConstructionSquare();
                    square.SetPosition(constrCommand.PosX, constrCommand.PosZ);
                    square.Height = constrCommand.Height;
                    square.StagesList = constrCommand.StagesList;
                    ConstructionSquares.Add(square);
                }
            }
            // Reached with a null list only when no message was given, since the branch above
            // always assigns one; a null list is reset to empty and nothing is spawned.
            if (ConstructionSquares == null)
            {
                ConstructionSquares = new List<ConstructionSquare>();
                return;
            }

            WoodFoundation constrItem = new WoodFoundation();
            // Loaded fresh on each rebuild rather than taken from _foundationPrefab.
            GameObject newFoundationPrefab = Resources.Load<GameObject>(constrItem.ConstructionPrefab);

            foreach (ConstructionSquare square in ConstructionSquares)
            {
                GameObject newFoundation = Instantiate(newFoundationPrefab, Vector3.zero, Quaternion.identity) as GameObject;
                SqToContrLink[square] = newFoundation.GetComponent<ConstructionFoundationController>();
                SqToContrLink[square].Init(square, _gameManager, constrItem);
                SqToContrLink[square].OnDestroyAction += RefreshMapConstructions;
                Vector3 nextPos = new Vector3(square.PosX + constrItem.PositionsInBuildSquare[0].x, square.Height, square.PosZ + constrItem.PositionsInBuildSquare[0].z);
                newFoundation.transform.localPosition = nextPos;
               
                // k walks StagesControllers in step with StagesList, so stage k of the square's
                // data is built into the foundation's k-th stage controller; the controller needs
                // at least as many stages as the list holds.
                int k = 0;
                foreach (var stage in square.StagesList)
                {
                    // Each stage dictionary is read with the indexer, so it must hold all six part
                    // keys; an empty or missing name means no part in that slot. The six blocks
                    // below differ only in the key, the stage-controller field and the collider
                    // they copy from.
                    if (!string.IsNullOrEmpty(stage[ConstructionSquare.Lwall]))
                    {
                        string itemName = stage[ConstructionSquare.Lwall];
                        // The item is created to read its prefab paths; the amount 1 has no other
                        // use here.
                        ConstructionItem item = FactoryManager.ItemHolderFactory.GetItem(itemName, 1).Item as ConstructionItem;
                        // The prefab cache is shared with AddConstructionPart, so a name loaded by
                        // either path is not loaded again.
                        if (!ConstructionPrefabsDict.ContainsKey(itemName))
                        {
                            GameObject prefab = Resources.Load<GameObject>(item.ConstructionPrefab);
                            ConstructionPrefabsDict[itemName] = prefab;
                        }

                        // newFoundation is reused for the part; the foundation itself stays
                        // reachable through SqToContrLink.
                        newFoundation = Instantiate(ConstructionPrefabsDict[itemName], Vector3.zero, Quaternion.identity) as GameObject;
                        SqToContrLink[square].StagesControllers[k].LWall = newFoundation;
                        // World position but local rotation are copied from the slot's collider,
                        // so the part lines up with the slot it fills.
                        newFoundation.transform.position = SqToContrLink[square].StagesControllers[k].LWallCollider.transform.position;
                        newFoundation.transform.localRotation = SqToContrLink[square].StagesControllers[k].LWallCollider.transform.localRotation;
                        ConstructionPartMarker mark = newFoundation.GetComponent<ConstructionPartMarker>();
                        // Ties the part to its stage controller before any door or window extra is
                        // added.
                        mark.Init(SqToContrLink[square].StagesControllers[k]);
                        AddAdditionalItem(mark, item.AdditionalItemPrefab);

                    }
                    if (!string.IsNullOrEmpty(stage[ConstructionSquare.Rwall]))
                    {
                        string itemName = stage[ConstructionSquare.Rwall];
                        ConstructionItem item = FactoryManager.ItemHolderFactory.GetItem(itemName, 1).Item as ConstructionItem;
                        if (!ConstructionPrefabsDict.ContainsKey(itemName))
                        {
                            GameObject prefab = Resources.Load<GameObject>(item.ConstructionPrefab);
                            ConstructionPrefabsDict[itemName] = prefab;
                        }
                        newFoundation = Instantiate(ConstructionPrefabsDict[itemName], Vector3.zero, Quaternion.identity) as GameObject;
                        SqToContrLink[square].StagesControllers[k].RWall = newFoundation;
                        newFoundation.transform.position = SqToContrLink[square].StagesControllers[k].RWallCollider.transform.position;
                        newFoundation.transform.localRotation = SqToContrLink[square].StagesControllers[k].RWallCollider.transform.localRotation;
                        ConstructionPartMarker mark = newFoundation.GetComponent<ConstructionPartMarker>();
                        mark.Init(SqToContrLink[square].StagesControllers[k]);
                        AddAdditionalItem(mark, item.AdditionalItemPrefab);
                    }
                    if (!string.IsNullOrEmpty(stage[ConstructionSquare.Uwall]))
                    {
                        string itemName = stage[ConstructionSquare.Uwall];
                        ConstructionItem item = FactoryManager.ItemHolderFactory.GetItem(itemName, 1).Item as ConstructionItem;
                        if (!ConstructionPrefabsDict.ContainsKey(itemName))
                        {
                            GameObject prefab = Resources.Load<GameObject>(item.ConstructionPrefab);
                            ConstructionPrefabsDict[itemName] = prefab;
                        }
                        newFoundation = Instantiate(ConstructionPrefabsDict[itemName], Vector3.zero, Quaternion.identity) as GameObject;
                        SqToContrLink[square].StagesControllers[k].UWall = newFoundation;
                        newFoundation.transform.position = SqToContrLink[square].StagesControllers[k].UWallCollider.transform.position;
                        newFoundation.transform.localRotation = SqToContrLink[square].StagesControllers[k].UWallCollider.transform.localRotation;
                        ConstructionPartMarker mark = newFoundation.GetComponent<ConstructionPartMarker>();
                        mark.Init(SqToContrLink[square].StagesControllers[k]);
                        AddAdditionalItem(mark, item.AdditionalItemPrefab);
                    }
                    if (!string.IsNullOrEmpty(stage[ConstructionSquare.Dwall]))
                    {
                        string itemName = stage[ConstructionSquare.Dwall];
                        ConstructionItem item = FactoryManager.ItemHolderFactory.GetItem(itemName, 1).Item as ConstructionItem;
                        if (!ConstructionPrefabsDict.ContainsKey(itemName))
                        {
                            GameObject prefab = Resources.Load<GameObject>(item.ConstructionPrefab);
                            ConstructionPrefabsDict[itemName] = prefab;
                        }
                        newFoundation = Instantiate(ConstructionPrefabsDict[itemName], Vector3.zero, Quaternion.identity) as GameObject;
                        SqToContrLink[square].StagesControllers[k].DWall = newFoundation;
                        newFoundation.transform.position = SqToContrLink[square].StagesControllers[k].DWallCollider.transform.position;
                        newFoundation.transform.localRotation = SqToContrLink[square].StagesControllers[k].DWallCollider.transform.localRotation;
                        ConstructionPartMarker mark = newFoundation.GetComponent<ConstructionPartMarker>();
                        mark.Init(SqToContrLink[square].StagesControllers[k]);
                        AddAdditionalItem(mark, item.AdditionalItemPrefab);
                    }
                    if (!string.IsNullOrEmpty(stage[ConstructionSquare.Ceil]))
                    {
                        string itemName = stage[ConstructionSquare.Ceil];
                        ConstructionItem item = FactoryManager.ItemHolderFactory.GetItem(itemName, 1).Item as ConstructionItem;
                        if (!ConstructionPrefabsDict.ContainsKey(itemName))
                        {
                            GameObject prefab = Resources.Load<GameObject>(item.ConstructionPrefab);
                            ConstructionPrefabsDict[itemName] = prefab;
                        }
                        newFoundation = Instantiate(ConstructionPrefabsDict[itemName], Vector3.zero, Quaternion.identity) as GameObject;
                        SqToContrLink[square].StagesControllers[k].Ceiling = newFoundation;
                        newFoundation.transform.position = SqToContrLink[square].StagesControllers[k].CeilingCollider.transform.position;
                        newFoundation.transform.localRotation = SqToContrLink[square].StagesControllers[k].CeilingCollider.transform.localRotation;
                        ConstructionPartMarker mark = newFoundation.GetComponent<ConstructionPartMarker>();
                        mark.Init(SqToContrLink[square].StagesControllers[k]);
                        AddAdditionalItem(mark, item.AdditionalItemPrefab);
                    }
                    if (!string.IsNullOrEmpty(stage[ConstructionSquare.Stairs]))
                    {
                        string itemName = stage[ConstructionSquare.Stairs];
                        ConstructionItem item = FactoryManager.ItemHolderFactory.GetItem(itemName, 1).Item as ConstructionItem;
                        if (!ConstructionPrefabsDict.ContainsKey(itemName))
                        {
                            GameObject prefab = Resources.Load<GameObject>(item.ConstructionPrefab);
                            ConstructionPrefabsDict[itemName] = prefab;
                        }
                        newFoundation = Instantiate(ConstructionPrefabsDict[itemName], Vector3.zero, Quaternion.identity) as GameObject;
                        SqToContrLink[square].StagesControllers[k].Stairs = newFoundation;
                        newFoundation.transform.position = SqToContrLink[square].StagesControllers[k].StairsCollider.transform.position;
                        newFoundation.transform.localRotation = SqToContrLink[square].StagesControllers[k].StairsCollider.transform.localRotation;
                        ConstructionPartMarker mark = newFoundation.GetComponent<ConstructionPartMarker>();
                        mark.Init(SqToContrLink[square].StagesControllers[k]);
                        AddAdditionalItem(mark, item.AdditionalItemPrefab);
                    }

                    // Run once per stage after all its parts are attached, so colliders and the
                    // stage limit reflect the restored parts.
                    SqToContrLink[square].StagesControllers[k].UpdateColliders();
                    SqToContrLink[square].StagesControllers[k].CheckMaxStage();
                    k++;
                }

            }
        }

        /// <summary>
        /// Applies each part command from a network message; a command whose cell has no square
        /// gets a null square and is skipped by the overload.
        /// </summary>
        public void AddConstructionPart(JM_CreateConstructionPart message)
        {
            foreach (ConstructionPartChangeCommand partCommand in message.ConstructionParts)
            {
                ConstructionSquare square = GetSquare(partCommand.PosX, partCommand.PosZ);
                AddConstructionPart(square, partCommand.Stage, partCommand.ItemName, (ConstructionPartType) partCommand.PartId);
            }
        }

        /// <summary>
        /// Places one part into stage stageId of a square. It returns quietly when the stage can't
        /// be resolved, the name is empty, or the factory yields no ConstructionItem; an unmatched
        /// partType leaves collider null and places nothing.
        /// </summary>
        public void AddConstructionPart(ConstructionSquare constSquare, int stageId, string itemName, ConstructionPartType partType)
        {
            ConstructionStageController stageController = GetStageController(constSquare, stageId);
            if (stageController == null || string.IsNullOrEmpty(itemName))
            {
                return;
            }
            ItemHolder holder = FactoryManager.ItemHolderFactory.GetItem(itemName, 1);
            // Guarded with as, so an item that isn't a ConstructionItem is treated like a missing
            // one.
            ConstructionItem item = holder != null ? holder.Item as ConstructionItem : null;
            if (item == null)
            {
                return;
            }
            if (!ConstructionPrefabsDict.ContainsKey(itemName))
            {
                GameObject prefab = Resources.Load<GameObject>(item.ConstructionPrefab);
                ConstructionPrefabsDict[itemName] = prefab;
            }
            GameObject collider = null;
            switch (partType)
            {
                case ConstructionPartType.Ceiling:
                    collider = stageController.CeilingCollider.gameObject;
                    break;
                case ConstructionPartType.DWall:
                    collider = stageController.DWallCollider.gameObject;
                    break;
                case ConstructionPartType.UWall:
                    collider = stageController.UWallCollider.gameObject;
                    break;
                case ConstructionPartType.RWall:
                    collider = stageController.RWallCollider.gameObject;
                    break;
                case ConstructionPartType.LWall:
                    collider = stageController.LWallCollider.gameObject;
                    break;
                case ConstructionPartType.Stairs:
                    collider = stageController.StairsCollider.gameObject;
                    break;
                
            }
            if (collider != null)
            {
                // Spawned at the slot's position, then its extra is added and the stage controller
                // takes it together with the slot's BoxCollider.
                GameObject placePart = Instantiate(ConstructionPrefabsDict[itemName], collider.transform.position, Quaternion.identity) as GameObject;
                ConstructionPartMarker mark = placePart.GetComponent<ConstructionPartMarker>();
                BoxCollider col = collider.GetComponent<BoxCollider>();
                AddAdditionalItem(mark, item.AdditionalItemPrefab);
                // Unlike the rebuild path, no stage field is assigned and mark.Init isn't called
                // here; the stage controller receives the part only through SetConstructionPart.
                stageController.SetConstructionPart(placePart, col, true);
                // Position and rotation are set after SetConstructionPart, from the slot collider,
                // so the final pose comes from the slot whatever that call did to the transform.
                placePart.transform.position = collider.transform.position;
                placePart.transform.localRotation = collider.transform.localRotation;
            }
             
        }

        /// <summary>
        /// Attaches at most one extra prefab to a placed part: a door placer takes precedence over
        /// a window placer, and an empty prefab name adds nothing. The extra is parented first and
        /// then zeroed in local space so it sits exactly on the placer.
        /// </summary>
        private void AddAdditionalItem(ConstructionPartMarker constPartMark, string prefabName)
        {
             if (constPartMark.DoorPlacer != null && !string.IsNullOrEmpty(prefabName))
            {
                GameObject prefab = Resources.Load<GameObject>(prefabName);
                GameObject item = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                item.transform.parent = constPartMark.DoorPlacer.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localRotation = Quaternion.identity;
            }
            else if (constPartMark.WindowPlacer != null && !string.IsNullOrEmpty(prefabName))
            {
                GameObject prefab = Resources.Load<GameObject>(prefabName);
                GameObject item = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                item.transform.parent = constPartMark.WindowPlacer.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localRotation = Quaternion.identity;
            }
        }

        /// <summary>
        /// Clears each listed part; commands for unknown cells resolve to a null square and are
        /// ignored.
        /// </summary>
        public void DestroyConstructionPart(JM_DestroyConstructionPart message)
        {
            foreach (ConstructionPartChangeCommand partCommand in message.ConstructionParts)
            {
                ConstructionSquare square = GetSquare(partCommand.PosX, partCommand.PosZ);
                DestroyConstructionPart(square, partCommand.Stage, (ConstructionPartType)partCommand.PartId);
            }
        }

        /// <summary>
        /// Resolves the stage as AddConstructionPart does and leaves the actual removal to the
        /// stage controller.
        /// </summary>
        public void DestroyConstructionPart(ConstructionSquare constSquare, int stageId, ConstructionPartType partType)
        {
            ConstructionStageController stageController = GetStageController(constSquare, stageId);
            if (stageController == null)
            {
                return;
            }
            stageController.ClearPart(partType);
        }

        /// <summary>
        /// Returns null when the square is null, has no linked foundation, the foundation object is
        /// gone (Unity's == null is true for destroyed objects), or stageId is outside the
        /// controllers; e.g. with 3 stage controllers, stageId 3 gives null.
        /// </summary>
        private ConstructionStageController GetStageController(ConstructionSquare constSquare, int stageId)
        {
            ConstructionFoundationController foundation;
            if (constSquare == null || !SqToContrLink.TryGetValue(constSquare, out foundation) || foundation == null)
            {
                return null;
            }
            if (foundation.StagesControllers == null || stageId < 0 || stageId >= foundation.StagesControllers.Count())
            {
                return null;
            }
            return foundation.StagesControllers[stageId];
        }

        /// <summary>
        /// Clears every square whose cell origin matches a command, so duplicate squares in one
        /// cell are all cleared. Squares stay in ConstructionSquares here; RefreshMapConstructions
        /// drops those flagged IsDestroyed. A null message does nothing.
        /// </summary>
        public void DestroyMapConstructions(JM_DestroyConstructions incomingInfo = null)
        {
            if (incomingInfo != null)
            {
                foreach (ConstructionSquareDestroyCommand constrCommand in incomingInfo.Constructions)
                {
                    foreach (ConstructionSquare square in ConstructionSquares)
                    {
                        if (square.PosX == constrCommand.PosX &&
                            square.PosZ == constrCommand.PosZ)
                        {
                            // Every matching square needs an SqToContrLink entry; the dictionary
                            // indexer throws KeyNotFoundException otherwise.
                            SqToContrLink[square].Clear();
                           
                            square.ClearDestroy();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hooked to each foundation's OnDestroyAction; drops the squares flagged IsDestroyed from
        /// the list.
        /// </summary>
        private void RefreshMapConstructions()
        {
            // Squares are gathered first and removed in a second loop because removing from a List
            // while a foreach walks it throws InvalidOperationException.
            List<ConstructionSquare> destroyedConstructions = new List<ConstructionSquare>();

            foreach (ConstructionSquare square in ConstructionSquares)
            {
               
                if (square.IsDestroyed)
                {
                    destroyedConstructions.Add(square);
                }
            }

            foreach (ConstructionSquare square in destroyedConstructions)
            {
               
                ConstructionSquares.Remove(square);
            }

        }

        /// <summary>
        /// Linear scan by exact cell origin; returns the first match or null. Coordinates must
        /// already be snapped, since 9 won't match a square at 8.
        /// </summary>
        public ConstructionSquare GetSquare(int posX, int posZ)
        {
            foreach (ConstructionSquare square in ConstructionSquares)
            {
                if (square.PosX == posX && square.PosZ == posZ)
                {
                    return square;
                }
            }
            return null;
        }
    }
}
