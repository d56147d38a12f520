/*
 * An object whose inventories can be read and replaced as a list.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Models.Interactive
{
    public interface IInventoryThing
    {
        List<InventoryBase> GetInventoryList();
        void SetInventoryList(List<InventoryBase> inventoryList);
    }
}
