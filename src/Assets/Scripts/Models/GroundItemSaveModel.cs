/*
 * A flat record for saving a placed item: its name, remaining hit points, position, three rotation
 * angles and any inventories it holds.
 */
using UnityEngine;

namespace Assets.Scripts.Models
{
    public class GroundItemSaveModel
    {
        public string ItemName;
        public float CurrentHp;
        public float PosX;
        public float PosY;
        public float PosZ;
        public float Pitch;
        public float Roll;
        public float Yaw;
        public InventoryBaseListSaveModel InventoryList;
    }
}
