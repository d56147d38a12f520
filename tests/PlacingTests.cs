/*
 * Checks placing held items in the world and using them: the camp fire, carrying and dropping, bed
 * sleep and damage, and the boat. PlaceOne prepares a placed object for a test and returns its
 * component for the test to drive.
 */
using Assets.Scripts.Models;
using Assets.Scripts.Models.Interactive;
using Assets.Scripts.Models.Items.Food;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.UI;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PlacingTests : TestScene
    {
        private const string Use = "press MainHud/UseButton";
        private const string Release = "release MainHud/UseButton";

        /// <summary>
        /// Holds two of the item at z = -20, puts one down with an attack and looks at it.
        /// </summary>
        private T PlaceOne<T>(string itemId, string prefabName) where T : Component
        {
            Player.transform.position = new Vector3(0, 0, -20);
            Hold(itemId, 2);
            Run("click MainHud/AttackButton", "look " + prefabName + "(Clone)");
            // FindObjectOfType returns a single match, so if several objects of T exist the result
            // is any one of them.
            return Object.FindObjectOfType<T>();
        }

        [Fact]
        public void AttackPutsTheHeldItemWhereTheTemplateStands()
        {
            Player.transform.position = new Vector3(0, 0, -20);
            Hold("Camp Fire", 2);
            // The ground template stands 2 units ahead on z, at -18. The attack places the fire
            // exactly there and leaves one of the two held.
            Vector3 template = Player.CurrentGroundPlacementObject.transform.position;
            Assert.Equal(new Vector3(0, 0, -18), template);
            Run("click MainHud/AttackButton");
            CampFireInteractive fire = Object.FindObjectOfType<CampFireInteractive>();
            Assert.Equal(template, fire.transform.position);
            Assert.Equal(1, Player.QuickslotsPanel.ActiveSlot.Item.Amount);
        }

        [Fact]
        public void CampfireBurnsWoodAndGrillsMeat()
        {
            CampFireInteractive fire = PlaceOne<CampFireInteractive>("Camp Fire", "CampFire");
            Run(Use, Release);
            Assert.True(Ui("CampFirePanel").activeSelf);
            Player.Inventory.Add(FactoryManager.ItemHolderFactory.GetItem("Wood", 2));
            Player.Inventory.Add(FactoryManager.ItemHolderFactory.GetItem("Meat", 1));
            // With the panel open, inventory slots 2 and 3 hold the wood and the meat. Clicking
            // both puts 2 wood into the fire's source inventory.
            Run("click MainHud/InventoryButton", "click InventoryPanel/Slot2", "click InventoryPanel/Slot3");
            Assert.Equal(2, fire.SourceInventory.GetAmountResource(typeof(WoodResource)));
            Run("click CampFirePanel/StartButton");
            // Starting turns on smoke, light and sound together, and stopping turns all three off.
            Assert.True(fire.SmokeParticles.isPlaying && fire.LightGameObject.activeSelf && fire.AudioSource.isPlaying);
            // 15.5 s of burning grills the meat, which is taken from output 1.
            Run("wait 15.5", "click CampFirePanel/Output1");
            Assert.Equal(1, Player.Inventory.GetAmountResource(typeof(MeatGrilled)));
            Run("click CampFirePanel/StopButton");
            Assert.False(fire.SmokeParticles.isPlaying || fire.LightGameObject.activeSelf || fire.AudioSource.isPlaying);
        }

        [Fact]
        public void LongPressOnUseCarriesAndTheNextUsePutsDown()
        {
            CampFireInteractive fire = PlaceOne<CampFireInteractive>("Camp Fire", "CampFire");
            // Holding use for 1.2 s picks the fire up under the drop spawn place. A short press
            // after moving to x = 5 puts it down there with no parent.
            Run(Use, "wait 1.2", Release);
            Assert.Same(Player.DropObjectSpawnPlace.transform, fire.transform.parent);
            Player.transform.position = new Vector3(5, 0, -20);
            Run(Use, Release);
            Assert.Null(fire.transform.parent);
            Assert.Equal(5, fire.transform.position.x, 3);
        }

        [Fact]
        public void BedSleepsTwiceAsFastAndBreaksWhenHit()
        {
            BedInteractive bed = PlaceOne<BedInteractive>("Bed", "Bed");
            Player.Energy = 50;
            Run("wait 1", Use, Release, "wait 100", "click SleepInBedPanel/WakeUpButton");
            // 100 s in a bed give 100/18 (100/36 on the ground) and drain nothing.
            Assert.InRange(Player.Energy, 55, 56);
            // Waking closes the sleep panel.
            Assert.Null(Object.FindObjectOfType<SleepInBedPanel>());
            Hold("Stone Hatchet", 1);
            // One hatchet hit takes 20 of the bed's 250 points. With StrengthPoints set to 20, the
            // next hit destroys it, and this is checked with Unity's == null.
            Run("click MainHud/AttackButton", "wait 1.5");
            Assert.Equal("Damaged (230/250)", Player.MainHud.InfoLog.Label.text);
            bed.StrengthPoints = 20;
            Run("click MainHud/AttackButton", "wait 1.5");
            Assert.True(bed == null);
        }

        [Fact]
        public void BoatNeedsTheMap()
        {
            // Without a map the boat refuses use and logs the reason.
            Run("goto Boat", Use, Release);
            Assert.Equal("You need a map to use the boat", Player.MainHud.InfoLog.Label.text);
        }
    }
}
