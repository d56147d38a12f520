/*
 * Tests plain model code without a scene: the item factory, a small Inventory and shop bundle
 * prices. FactoryIds collects the ids that GetItem compares against by reading string operands out
 * of its method body. The factory test therefore follows GetItem itself rather than a hand-kept
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Models;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.Items.ShopItems;
using Xunit;

namespace Game.Tests
{
    public class ItemsTests
    {
        // The factory is a chain of `itemId == "..."` tests; its ids are the string literals
        // (IL ldstr, opcode 0x72) of GetItem, less the log message.
        private static List<string> FactoryIds()
        {
            // Reads the raw bytes of GetItem's body, and resolves each matched four-byte operand
            // token through the method's module.
            MethodInfo getItem = typeof(ItemHolderFactory).GetMethod("GetItem");
            byte[] il = getItem.GetMethodBody().GetILAsByteArray();
            List<string> ids = new List<string>();
            // The bound keeps i + 4 inside the array, because ToInt32 reads bytes i + 1 through i
            // + 4.
            for (int i = 0; i + 4 < il.Length; i++)
            {
                int token = BitConverter.ToInt32(il, i + 1);
                // Both the opcode byte and the token's top byte must match. On a match the four
                // operand bytes are skipped so they are not read as opcodes.
                if (il[i] == 0x72 && (token >> 24) == 0x70)
                {
                    ids.Add(getItem.Module.ResolveString(token));
                    i += 4;
                }
            }
            // This is a prefix match, so any literal starting with that text is dropped.
            return ids.Where(id => !id.StartsWith("Item not found")).ToList();
        }

        [Fact]
        public void EveryFactoryIdBuildsItsItemAndAnUnknownIdGivesNull()
        {
            List<string> ids = FactoryIds();
            // Pins the id count at 91, so adding or removing a factory branch means updating this
            // number. A literal used twice would be counted twice.
            Assert.Equal(91, ids.Count);
            foreach (string id in ids)
            {
                // Each id must build a holder whose item Name equals the id and whose Amount is
                // the 3 passed in.
                ItemHolder holder = FactoryManager.ItemHolderFactory.GetItem(id, 3);
                Assert.True(holder != null, id);
                Assert.Equal(id, holder.Item.Name);
                Assert.Equal(3, holder.Amount);
            }
            Assert.Null(FactoryManager.ItemHolderFactory.GetItem("No Such Item", 1));
        }

        [Fact]
        public void InventoryStacksRefusesWhenFullCountsAndTakesByType()
        {
            Inventory inventory = new Inventory();
            // The slot limit is set before Init is called.
            inventory.MaxSlotsAmount = 2;
            inventory.Init();

            // With two slots, the two wood adds stack into one slot of 7 and the Bow takes the
            // other, so Stone is refused.
            Assert.True(inventory.Add(FactoryManager.ItemHolderFactory.GetItem("Wood", 3)));
            Assert.True(inventory.Add(FactoryManager.ItemHolderFactory.GetItem("Wood", 4)));
            Assert.True(inventory.Add(FactoryManager.ItemHolderFactory.GetItem("Bow", 1)));
            Assert.False(inventory.Add(FactoryManager.ItemHolderFactory.GetItem("Stone", 1)));

            Assert.Equal(7, inventory.GetAmountResource(typeof(WoodResource)));
            // GetItemHolder finds a holder with at least the asked amount: 7 is found and 8 is
            // not.
            Assert.NotNull(inventory.GetItemHolder(typeof(WoodResource), 7));
            Assert.Null(inventory.GetItemHolder(typeof(WoodResource), 8));

            // Asking for 8 of 7 fails without removing any, since removing 7 succeeds afterwards.
            // That removal frees the slot for Stone.
            Assert.False(inventory.RemoveResource(typeof(WoodResource), 8));
            Assert.True(inventory.RemoveResource(typeof(WoodResource), 7));
            Assert.Equal(0, inventory.GetAmountResource(typeof(WoodResource)));
            Assert.True(inventory.Add(FactoryManager.ItemHolderFactory.GetItem("Stone", 1)));
        }

        [Fact]
        public void ShopBundlesCostTheirItemsShopPriceTimesCount()
        {
            Assert.Equal(100, new WoodPlankPackage().Price);

            Func<string, int> price = id => FactoryManager.ItemHolderFactory.GetItem(id, 1).Item.ShopPrice;
            // The base house bundle is 4 foundations, 6 walls, one door, one window and 4
            // ceilings, each at its shop price.
            int expected = 4 * price("Wood Foundation") + 6 * price("Wood Wall") + price("Wood Wall Door")
                + price("Wood Wall Window") + 4 * price("Wood Ceiling");
            // Guards against a match where every price is 0.
            Assert.True(expected > 0);
            Assert.Equal(expected, new BaseHousePackage().Price);
        }
    }
}
