/*
 * Drives the building system through the test scene and checks what it leaves behind.
 * BuildFoundation puts foundations in hand and walks the player to the build site before placing
 * one. The tests then check the grid that points snap to, walls, a door and a ceiling going into a
 * foundation's slots, and the messages that create, change, rebuild and destroy constructions.
 */
using System.Collections.Generic;
using Assets.Scripts.Models.MapConstructions;
using Assets.Scripts.Multiplayer.JsonMessages;
using Assets.Scripts.Multiplayer.JsonMessages.InternalData;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BuildingTests : TestScene
    {
        /// <summary>
        /// In these tests, clicking the attack button is what places the held item, and each click
        /// is followed by a wait so its result is in place before the asserts.
        /// </summary>
        private const string Attack = "click MainHud/AttackButton";

        // Two wood foundations in hand, one built on the square (28, 8) of the build site, coming
        // by way of the rock (a path where a ray to the ground ends a rounding below it).
        private ConstructionFoundationController BuildFoundation()
        {
            Hold("Wood Foundation", 2);
            Run("goto WoodFoundation", "goto Rock", "goto BuildSite", "wait 0.1");
            // The template has snapped to the square's position; the built foundation is checked
            // against the same point.
            Assert.True(Player.ConstructionTemplate.transform.position == new Vector3(30, 2, 10));
            Run(Attack, "wait 1");
            // This takes the first foundation in the scene, so it is the one just built only while
            // the scene holds no other.
            return Object.FindObjectOfType<ConstructionFoundationController>();
        }

        [Fact]
        public void GridRuleAgreesOnTheSquare()
        {
            Assets.Scripts.Controllers.ConstructionManager manager = GameManager.ConstructionManager;
            Vector3 point = new Vector3(9.7f, 3, 5.2f);
            // A wall at (9.7, 3, 5.2) snaps to (10, 3, 4), and a foundation at that point takes
            // square (8, 4), which still covers x 11.9 at z 7.9 but not x 12.1.
            Assert.True(Assets.Scripts.Controllers.ConstructionManager.GetConstrItemPos(new Assets.Scripts.Models.Items.Construction.WoodWall(), point) == new Vector3(10, 3, 4));
            Assert.False(manager.IsPlaceBusy(point));
            ConstructionSquare square = manager.PlaceFoundation(point);
            Assert.Equal(8, square.PosX);
            Assert.Equal(4, square.PosZ);
            Assert.True(manager.IsPlaceBusy(new Vector3(11.9f, 0, 7.9f)));
            Assert.False(manager.IsPlaceBusy(new Vector3(12.1f, 0, 7.9f)));
            // Below zero a point snaps down to its own cell too.
            Assert.True(Assets.Scripts.Controllers.ConstructionManager.GetConstrItemPos(new Assets.Scripts.Models.Items.Construction.WoodWall(), new Vector3(-6.3f, 3, 5.2f)) == new Vector3(-6, 3, 4));
            // The point (-1.5, 5.2) falls in square -4 rather than 0, so (0.5, 5.2) next to it
            // stays free.
            Assert.Equal(-4, manager.PlaceFoundation(new Vector3(-1.5f, 0, 5.2f)).PosX);
            Assert.False(manager.IsPlaceBusy(new Vector3(0.5f, 0, 5.2f)));
        }

        [Fact]
        public void FoundationIsBuiltOnAFreeSquareAndShowsItsSlotsInConstructionMode()
        {
            ConstructionFoundationController foundation = BuildFoundation();
            // Square (28, 8) is the one under the foundation at (30, 2, 10).
            Assert.NotNull(GameManager.ConstructionManager.GetSquare(28, 8));
            Assert.True(foundation.transform.position == new Vector3(30, 2, 10));
            Assert.True(foundation.StagesControllers[0].UWallCollider.gameObject.activeInHierarchy);

            // A second click on the taken square must not build again: there is still one square,
            // and one of the two foundations is left in hand.
            Run(Attack, "wait 1");
            Assert.Single(GameManager.ConstructionManager.ConstructionSquares);
            Assert.Equal(1, Player.QuickslotsPanel.ActiveSlot.Item.Amount);

            // Switching to slot 6 and attacking must hide the free wall slot.
            Run("click MainHud/Quickslots/Slot6", Attack, "wait 0.1");
            Assert.False(foundation.StagesControllers[0].UWallCollider.gameObject.activeSelf);
        }

        [Fact]
        public void WallDoorWallAndCeilingGoOnFreeSlotsOfTheirType()
        {
            ConstructionFoundationController foundation = BuildFoundation();
            ConstructionStageController stage = foundation.StagesControllers[0];
            Hold("Wood Wall", 2);
            Run("look WoodFoundation(Clone)/Stage0/LWall", Attack, "wait 1");
            Assert.False(stage.LWallCollider.gameObject.activeSelf);
            Assert.Equal("Wood Wall", foundation.Square.StagesList[0][ConstructionSquare.Lwall]);
            Assert.Equal(1, Player.QuickslotsPanel.ActiveSlot.Item.Amount);

            Hold("Wood Wall Door", 1);
            Run("goto WoodFoundation(Clone)/Stage0/DWall", Attack, "wait 1");
            // The door goes into the DWall slot as a Door(Clone) under its DoorPlacer child.
            Assert.NotNull(stage.DWall.transform.Find("DoorPlacer/Door(Clone)"));

            Hold("Wood Ceiling", 1);
            Run("look WoodFoundation(Clone)/Stage0/Ceiling", Attack, "wait 1");
            Assert.NotNull(stage.Ceiling);
            // Building the ceiling brings up the next stage above it.
            Assert.True(foundation.StagesControllers[1].gameObject.activeSelf);
            // The last ceiling is used up: construction mode ends and the free slots hide.
            Assert.False(stage.UWallCollider.gameObject.activeSelf);
        }

        [Fact]
        public void ConstructionMessagesCreateRebuildChangeAndDestroy()
        {
            var manager = GameManager.ConstructionManager;
            // Messages go straight to the manager here, without the player or the hand.
            manager.CreateFoundation(new JM_CreateFoundation { PosX = 8, PosZ = 8, Height = 2 });
            ConstructionSquare square = manager.GetSquare(8, 8);
            ConstructionStageController stage = manager.SqToContrLink[square].StagesControllers[0];
            // PartId 2 is the slot this window uses: it appears on UWall, and destroying the part
            // empties the stage's Uwall entry.
            var part = new ConstructionPartChangeCommand { PosX = 8, PosZ = 8, ItemName = "Wood Wall Window", PartId = 2 };
            manager.AddConstructionPart(new JM_CreateConstructionPart { ConstructionParts = { part } });
            Assert.NotNull(stage.UWall.transform.Find("WindowPlacer/Window(Clone)"));
            manager.DestroyConstructionPart(new JM_DestroyConstructionPart { ConstructionParts = { part } });
            // Destroy takes effect at the end of the frame, so the short wait has to run before
            // the checks.
            Run("wait 0.1");
            // Compared with == so that a destroyed object counts as null.
            Assert.True(stage.UWall == null);
            Assert.Equal("", square.StagesList[0]["Uwall"]);

            var stages = new List<Dictionary<string, string>> { new Dictionary<string, string>
            {
                { "Lwall", "Wood Wall" }, { "Rwall", "" }, { "Uwall", "" }, { "Dwall", "" }, { "Ceil", "Wood Ceiling" }, { "Stairs", "" }
            } };
            var create = new ConstructionSquareCreateCommand { PosX = 16, PosZ = 8, Height = 2, StagesList = stages };
            manager.RebuildMapConstructions(new JM_CreateConstructions { Constructions = { create } });
            ConstructionFoundationController rebuilt = manager.SqToContrLink[manager.GetSquare(16, 8)];
            GameObject wall = rebuilt.StagesControllers[0].LWall;
            // A Ceil entry in the first stage brings up the second stage, as a built ceiling does.
            Assert.True(rebuilt.StagesControllers[1].gameObject.activeSelf);

            var destroy = new ConstructionSquareDestroyCommand { PosX = 16, PosZ = 8 };
            manager.DestroyMapConstructions(new JM_DestroyConstructions { Constructions = { destroy } });
            Run("wait 0.1");
            // Both the rebuilt foundation and its wall are destroyed with the square, and no
            // square remains.
            Assert.True(rebuilt == null && wall == null);
            Assert.Empty(manager.ConstructionSquares);
        }
    }
}
