/*
 * Declares InventoryBaseListSaveModel, a class with no fields or methods.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Models
{
    public class InventoryBaseListSaveModel
    {
    }
}
