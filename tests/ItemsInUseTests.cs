/*
 * Checks item handling in play: picking up world items with a use press and release, taking from a
 * box, equipping, drinking, recipes and timed crafting. PickUp goes to the named object and taps
 * the use button, and most tests start from that step. Expected texts such as quickslot labels are
 * compared exactly, so renaming items or changing label formats breaks these tests.
 */
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.MultiplayerWorld;
using Xunit;

namespace Game.Tests
{
    public class ItemsInUseTests : TestScene
    {
        private void PickUp(string name)
        {
            Run("goto " + name, "press MainHud/UseButton", "release MainHud/UseButton");
        }

        [Fact]
        public void ShortUsePicksUpAWorldItemAndTakesFromABox()
        {
            // A picked-up item leaves the world pool, so the count drops by one and the scene
            // object is gone.
            int pooled = WorldObjectsPool.WorldItemsPool.Count;
            PickUp("Wood");
            Assert.True(UnityEngine.GameObject.Find("Wood") == null);
            Assert.Equal(pooled - 1, WorldObjectsPool.WorldItemsPool.Count);
            // The wood lands in the first quickslot with an amount of 15.
            Assert.Equal("Wood x15", Player.QuickslotsPanel.Slots[0].Label.text);

            PickUp("Box");
            Assert.True(Player.InventoryBoxPanel.IsShowing);
            // Clicking the box slot moves its 4 planks into the second quickslot and blanks the
            // box slot label.
            Run("click InventoryBoxPanel/Slot1");
            Assert.Equal("Wood Plank x4", Player.QuickslotsPanel.Slots[1].Label.text);
            Assert.Equal("", Ui("InventoryBoxPanel/Slot1").GetComponent<UILabel>().text);
        }

        [Fact]
        public void AFullInventoryLeavesTheWorldItemInTheWorld()
        {
            // Adds one Bow per pass up to MaxSlotsAmount, which fills the inventory. The wood then
            // stays in the world and no wood is counted.
            for (int i = 0; i < Player.Inventory.MaxSlotsAmount; i++)
            {
                Player.Inventory.Add(Assets.Scripts.Models.FactoryManager.ItemHolderFactory.GetItem("Bow", 1));
            }
            PickUp("Wood");
            Assert.False(UnityEngine.GameObject.Find("Wood") == null);
            Assert.Equal(0, Player.Inventory.GetAmountResource(typeof(WoodResource)));
        }

        [Fact]
        public void DrinkingBottledWaterRaisesThirstAndLeavesTheBottle()
        {
            // From 50, one bottle raises thirst by about 30. The range of 79 to 80 leaves room for
            // a little drain.
            Player.Thirst = 50;
            PickUp("BottledWater");
            Run("click MainHud/Quickslots/Slot1");
            Assert.InRange(Player.Thirst, 79, 80);
            // The emptied slot takes the bottle.
            Assert.Equal("Empty Bottled Water x1", Player.QuickslotsPanel.Slots[0].Label.text);
        }

        [Fact]
        public void AWornVestLowersDamageAndComesOffAgain()
        {
            PickUp("Vest");
            // Clicking the vest in the open inventory moves it into the equipment vest slot.
            Run("click MainHud/InventoryButton", "click InventoryPanel/Slot1");
            Assert.Equal("Vest: Vest", Ui("EquipmentPanel/Vest").GetComponent<UILabel>().text);
            // 20 damage leaves 83, so 17 was taken. Under the formula in StartTests that means the
            // vest resists with 15 points.
            Player.MakeDamage(20);
            Assert.Equal(83, Player.Health, 3);
            // Clicking the equipped vest returns it to the first inventory slot.
            Run("click EquipmentPanel/Vest");
            Assert.Null(Player.Inventory.VestSlot);
            Assert.Equal("Vest x1", Ui("InventoryPanel/Slot1").GetComponent<UILabel>().text);
        }

        [Fact]
        public void AQuickSlotWeaponGoesInHandAndAnEmptySlotClearsIt()
        {
            Hold("Stone Hatchet", 1);
            // The held weapon is parented under the WeaponPlacer, and selecting the empty slot 6
            // removes it.
            Assert.Same(Player.WeaponPlacer.transform, Player.CurrentHandWeapon.transform.parent);
            Run("click MainHud/Quickslots/Slot6");
            Assert.True(Player.CurrentHandWeapon == null);
        }

        [Fact]
        public void ARecipeAddsItsItemToTheCraftPanelOnce()
        {
            PickUp("BedRecipe");
            // Using the recipe consumes it, leaving slot amount 0, and adds a Bed entry to the
            // craft panel. A second AddItem for the bed returns false.
            Run("click MainHud/Quickslots/Slot1");
            Assert.NotNull(Ui("MainHud/CraftPanel/Bed"));
            Assert.Equal(0, Player.Inventory.Slots[0].Amount);
            Assert.False(Player.MainHud.CraftPanel.AddItem(new Assets.Scripts.Models.Items.Interior.Furniture.BedItem()));
        }

        [Fact]
        public void CraftingABandageTakesClothAndGivesItOnceAfterItsTime()
        {
            // Without cloth the craft is refused and the missing amount is named. After cloth is
            // picked up, the click starts the craft and leaves 2 cloth.
            Run("click MainHud/CraftPanel/Bandage");
            Assert.Equal("Not enough resources: Cloth x2", Player.MainHud.InfoLog.Label.text);
            PickUp("Cloth");
            Run("click MainHud/CraftPanel/Bandage");
            Assert.Equal(2, Player.Inventory.GetAmountResource(typeof(Cloth)));
            // The bandage is absent at 1.5 s and present by 2.5 s, so its craft time lies between
            // the two. Three more seconds still show one, so it is given only once.
            Run("wait 1.5");
            Assert.Equal("", Player.QuickslotsPanel.Slots[1].Label.text);
            Run("wait 1");
            Assert.Equal("Bandage x1", Player.QuickslotsPanel.Slots[1].Label.text);
            Run("wait 3");
            Assert.Equal(1, Player.Inventory.Slots[1].Amount);
        }

        [Fact]
        public void ACraftIntoAFullInventoryWaitsUntilItFits()
        {
            PickUp("Cloth");
            Run("click MainHud/CraftPanel/Bandage");
            // Starts at 1 because the leftover cloth keeps one slot, and the bows fill the rest.
            for (int i = 1; i < Player.Inventory.MaxSlotsAmount; i++)
            {
                Player.Inventory.Add(Assets.Scripts.Models.FactoryManager.ItemHolderFactory.GetItem("Bow", 1));
            }
            // While no slot is free, the craft stays pending past its time. Freeing one Bow lets
            // it finish within 0.1 s.
            Run("wait 3");
            Assert.Equal("Bandage crafting", Player.MainHud.InfoLog.Label.text);
            Player.Inventory.RemoveResource(typeof(Assets.Scripts.Models.Items.Weapon.Bow), 1);
            Run("wait 0.1");
            Assert.Equal("Bandage 1 crafted", Player.MainHud.InfoLog.Label.text);
            Assert.Equal(1, Player.Inventory.GetAmountResource(typeof(Assets.Scripts.Models.Items.Common.Bandage)));
        }
    }
}
