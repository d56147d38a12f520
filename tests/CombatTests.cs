/*
 * Drives the combat scene through Run step strings and checks the results on the player, the HUD
 * log, animators, particle systems, the inventory and the PlayGames achievement steps. Helpers
 * read state back by finding scene objects by name. Animal fetches an Animal component, LastSound
 * reads the clip name on the SoundManager AudioSource, and Log reads the HUD info log text.
 * Several tests set a field directly, such as durability or spawner amount, to reach an edge case
 * without many extra hits.
 */
using Assets.Scripts.Controllers;
using Assets.Scripts.Controllers.CraftResources;
using Assets.Scripts.Models;
using Assets.Scripts.Models.Items.Weapon;
using GooglePlayGames;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CombatTests : TestScene
    {
        /// <summary>
        /// Finds the object by name on every call, so it throws if the named animal is no longer in
        /// the scene.
        /// </summary>
        private static Animal Animal(string name)
        {
            return GameObject.Find(name).GetComponent<Animal>();
        }

        private static string LastSound
        {
            // Reads the clip assigned to the SoundManager source, so it reports the last sound set
            // even after that sound has stopped.
            get { return GameObject.Find("SoundManager").GetComponent<AudioSource>().clip.name; }
        }

        private string Log
        {
            get { return Player.MainHud.InfoLog.Label.text; }
        }

        [Fact]
        public void EmptyHandPunchesAndDropsTheConstructionTemplate()
        {
            Hold("Wood Foundation", 1);
            GameObject template = Player.ConstructionTemplate;
            Assert.NotNull(template);
            Run("click MainHud/Quickslots/Slot6", "click MainHud/AttackButton");
            // Uses == rather than Assert.Null because a destroyed Unity object only equals null
            // through Unity's overloaded operator.
            Assert.True(template == null);
            Assert.Equal("Punch_Right", Player.HandsAnimator.LastTrigger);
        }

        [Fact]
        public void MeleeHitsShowTheFenceHpAndWearTheToolOut()
        {
            Hold("Small Stone Hatchet", 1);
            ItemHolder hatchet = Player.QuickslotsPanel.ActiveSlot.Item;
            Run("goto Fence", "click MainHud/AttackButton", "wait 1.5");
            // One hit takes 20 of the fence's 2000 points, leaving 1980. The same hit leaves the
            // hatchet at 59 durability.
            Assert.Equal("Damaged (1980/2000)", Log);
            Assert.Equal(59, hatchet.Item.CurrentDurability);
            Assert.True(Player.HandWeaponContactPoint.transform.Find("sawdust").GetComponent<ParticleSystem>().isPlaying);
            // Setting durability to 1 lets the next hit break the hatchet. That empties its holder
            // and clears both the hand weapon and the active slot.
            hatchet.Item.CurrentDurability = 1;
            Run("click MainHud/AttackButton", "wait 1.5");
            Assert.Equal(0, hatchet.Amount);
            Assert.True(Player.CurrentHandWeapon == null);
            Assert.Null(Player.QuickslotsPanel.ActiveSlot);
        }

        [Fact]
        public void MiningTheTreeGivesWoodUntilItIsEmptyAndGoes()
        {
            Hold("Hammer", 1);
            // The hammer cannot gather, so the log shows the refusal before the hatchet is held.
            Run("goto Tree", "wait 1.1", "click MainHud/AttackButton", "wait 1.5");
            Assert.Equal("You can't mine resources by using it", Log);
            Hold("Small Stone Hatchet", 1);
            Run("click MainHud/AttackButton", "wait 1.5");
            Assert.Equal("Wood 3 added", Log);
            // One hatchet hit yields 3 wood, and the same 3 is counted toward the lumberjack
            // achievement steps.
            Assert.Equal(3, Player.Inventory.GetAmountResource(typeof(Assets.Scripts.Models.Items.Resource.WoodResource)));
            Assert.Equal(3, PlayGamesPlatform.Instance.GetAchievementSteps("lumberjack"));
            // Setting the spawner amount to 0 makes the next hit report that no wood is left. The
            // tree object is gone within the following second.
            GameObject.Find("Tree").GetComponent<CraftResourceSpawner>().Amount = 0;
            Run("click MainHud/AttackButton", "wait 1.5");
            Assert.Equal("There's no wood left...", Log);
            Run("wait 1");
            Assert.Null(GameObject.Find("Tree"));
        }

        [Fact]
        public void BowNeedsArrowsAndAShotHurtsTheAimedAnimal()
        {
            Hold("Bow", 1);
            Run("goto Deer", "click MainHud/AttackButton");
            // Without arrows the attack does not play and the deer stays at 150.
            Assert.False(Player.AttackPlayed);
            Assert.Equal(150, Animal("Deer").Health);
            Player.Inventory.Add(FactoryManager.ItemHolderFactory.GetItem("Arrow", 3));
            // Two clicks spend only one arrow, from 3 to 2, and take the deer from 150 to 90.
            Run("click MainHud/AttackButton", "click MainHud/AttackButton");
            Assert.Equal(90, Animal("Deer").Health);
            Assert.Equal(2, Player.Inventory.GetAmountResource(typeof(Arrow)));
            Assert.Equal(1, PlayGamesPlatform.Instance.GetAchievementSteps("bowman"));
            // After 1.5 s the attack has finished and AttackPlayed is false again.
            Run("wait 1.5");
            Assert.False(Player.AttackPlayed);
        }

        [Fact]
        public void ColtClicksDryWithoutAmmoAndShootsWithIt()
        {
            Hold("Colt", 1);
            Run("goto Deer", "click MainHud/AttackButton");
            // With no ammo the Colt plays its dry sound instead of firing.
            Assert.Equal("Sounds/colt_dry", LastSound);
            Player.Inventory.Add(FactoryManager.ItemHolderFactory.GetItem("ColtAmmo", 5));
            // One shot uses one round, from 5 to 4, and takes 80 from the deer, from 150 to 70.
            Run("click MainHud/AttackButton");
            Assert.Equal(70, Animal("Deer").Health);
            Assert.Equal(4, Player.Inventory.GetAmountResource(typeof(Ammo45ACP)));
            Assert.True(Player.CurrentHandWeapon.GetComponent<ColtController>().MuzzleFlash.isPlaying);
        }

        [Fact]
        public void RabbitFleesAndDiesIntoABoxOfLoot()
        {
            Animal rabbit = Animal("Rabbit");
            Vector3 start = rabbit.transform.position;
            // Two seconds near the rabbit make it trigger Run and move more than one unit from
            // where it started.
            Run("goto Rabbit", "wait 2");
            Assert.Equal("Run", rabbit.GetComponent<Animator>().LastTrigger);
            Assert.True((rabbit.transform.position - start).magnitude > 1);
            Hold("Colt", 1);
            Player.Inventory.Add(FactoryManager.ItemHolderFactory.GetItem("ColtAmmo", 1));
            // A single Colt round kills the rabbit.
            Run("goto Rabbit", "click MainHud/AttackButton");
            Assert.True(rabbit.IsDead);
            Assert.Equal(1, PlayGamesPlatform.Instance.GetAchievementSteps("rabbit_lower"));
            // After death, a short use press on the rabbit opens its loot box, which holds one
            // Meat.
            Run("look Rabbit", "press MainHud/UseButton", "release MainHud/UseButton", "wait 0.1");
            Assert.True(Player.InventoryBoxPanel.IsShowing);
            Assert.Equal(1, rabbit.GetComponentInChildren<InventoryBox>().GetInventory().GetAmountResource(typeof(Assets.Scripts.Models.Items.Food.Meat)));
        }

        [Fact]
        public void WolfHuntsANearPlayerAndItsAttacksCostHealth()
        {
            // Three seconds beside the wolf are enough for it to attack and bring health below
            // 100.
            Run("goto Wolf", "wait 3");
            Assert.Equal("Attack", Animal("Wolf").GetComponent<Animator>().LastTrigger);
            Assert.True(Player.Health < 100);
        }
    }
}
