/*
 * Checks the scene as it starts and the player's basic systems: managers and HUD setup, stat
 * drain, death, sleep, the respawn cooldown, clothing resistance and HUD buttons. Tests change
 * player stats directly and then let time pass with wait steps, so the game's own updates react.
 */
using Assets.Scripts.UI;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests : TestScene
    {
        [Fact]
        public void GameManagerMakesThePlayerWithHudAndPanels()
        {
            Assert.NotNull(GameManager.DisplayManager);
            Assert.NotNull(GameManager.ConstructionManager);
            Assert.NotNull(GameManager.JsonMessagesManager);
            // The test base's Player is the same object the GameManager holds.
            Assert.Same(Player, GameManager.Player);
            Assert.True(Player.MainHud.gameObject.activeSelf);
            Assert.NotNull(Player.QuickslotsPanel);
            Assert.False(Player.InventoryPanel.IsShowing);
            Assert.False(Player.InventoryBoxPanel.IsShowing);
            Assert.False(Player.EquipmentPanel.IsShowing);
        }

        [Fact]
        public void StatsDrainAndZeroThirstCostsHealth()
        {
            // 10 s drain energy, hunger and thirst but leave health at 100. Zero thirst and being
            // under water then cost health and oxygen within 1 s.
            Run("wait 10");
            Assert.True(Player.Energy < 100 && Player.Hunger < 100 && Player.Thirst < 100);
            Assert.Equal(100, Player.Health);
            Player.Thirst = 0;
            Player.IsUnderWater = true;
            Run("wait 1");
            Assert.True(Player.Health < 100);
            Assert.True(Player.O2Level < 100);
        }

        [Fact]
        public void DeathShowsTheAfterDeathPanel()
        {
            // Zero health is acted on within 0.1 s. The player dies, the after-death panel
            // appears, the HUD is destroyed and movement is locked.
            Player.Health = 0;
            Run("wait 0.1");
            Assert.True(Player.IsDead);
            Assert.NotNull(Object.FindObjectOfType<AfterDeathPanel>());
            Assert.True(Player.MainHud == null);
            Assert.True(Player.MoveController.Locked);
        }

        [Fact]
        public void SleepingWakesThePlayerWithMoreEnergy()
        {
            // Zero energy puts the player to sleep and hides the HUD.
            Player.Energy = 0;
            Run("wait 0.1");
            Assert.True(Player.IsSleeping);
            Assert.False(Player.MainHud.gameObject.activeSelf);
            // Waking after 100 s is refused and the player keeps sleeping. After a second 100 s it
            // works, energy is above 5 and the log starts with the slept time.
            Run("wait 100", "click FellAsleepPanel/WakeUpButton");
            Assert.True(Player.IsSleeping);
            Run("wait 100", "click FellAsleepPanel/WakeUpButton");
            Assert.False(Player.IsSleeping);
            Assert.True(Player.Energy > 5);
            Assert.StartsWith("You slept 0 d 0 h", Player.MainHud.InfoLog.Label.text);
        }

        [Fact]
        public void RespawnWorksOnceIn120Seconds()
        {
            // The first respawn moves the player to x = 940, and a second click right after
            // reports the remaining wait.
            Run("click MainHud/RespawnButton");
            Assert.Equal(940, Player.transform.position.x);
            Run("click MainHud/RespawnButton");
            Assert.StartsWith("Next respawn less in", Player.MainHud.InfoLog.Label.text);
        }

        [Fact]
        public void DamageIsLessTheResistanceOfWornClothing()
        {
            Player.Inventory.VestSlot = Assets.Scripts.Models.FactoryManager.ItemHolderFactory.GetItem("Vest", 1);
            Player.MakeDamage(20);
            // Damage is scaled by (100 - EffectPoints) / 100, so 15 points turn 20 damage into 17
            // and leave health at 83.
            Assert.Equal(100 - 20 * (100 - Player.Inventory.VestSlot.Item.ItemEffect.EffectPoints) / 100f, Player.Health, 3);
            // The hit also shows the blood effect.
            Assert.True(Player.MainHud.BloodEffectSprite.gameObject.activeSelf);
        }

        [Fact]
        public void HudButtonsDoTheirJobs()
        {
            Run("click MainHud/InventoryButton");
            // The inventory button opens both the inventory and equipment panels. Closing it and
            // pressing the equipment button leaves only equipment open.
            Assert.True(Player.InventoryPanel.IsShowing && Player.EquipmentPanel.IsShowing);
            Run("click MainHud/InventoryButton", "click MainHud/EquipmentButton");
            Assert.True(!Player.InventoryPanel.IsShowing && Player.EquipmentPanel.IsShowing);
            Run("click MainHud/StatsButton");
            Assert.StartsWith("Health 100", Player.MainHud.StatsLabel.text);
            // Sprint gives speed 8 while pressed and speed 4 after release, and the jump lifts the
            // player above y = 0.
            Run("press MainHud/SprintButton");
            Assert.Equal(8, Player.MoveController.Speed);
            Run("release MainHud/SprintButton", "click MainHud/JumpButton");
            Assert.Equal(4, Player.MoveController.Speed);
            Assert.True(Player.transform.position.y > 0);
            // A keyboard key switches movement to key controls.
            Run("key Space");
            Assert.True(Player.MoveController.KeyControls);
        }

        [Fact]
        public void InteractionLabelNamesTheAimedRock()
        {
            // Looking at the rock for 1.1 s shows its resource name, Stone.
            Run("goto Rock", "wait 1.1");
            Assert.Equal("Stone", Player.MainHud.InteractionLabel.text);
        }
    }
}
