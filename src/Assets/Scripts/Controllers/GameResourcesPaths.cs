namespace Assets.Scripts.Controllers
{
    /// <summary>
    /// Resource paths of the player's HUD and panels.
    /// </summary>
    public static class GameResourcesPaths
    {
        public const string MainHudPrefab = "Prefabs/UI/MainHud";
        public const string InventoryPanelPrefab = "Prefabs/UI/InventoryPanel";
        public const string InventoryBoxPanelPrefab = "Prefabs/UI/InventoryBoxPanel";
        public const string EquipmentPanelPrefab = "Prefabs/UI/EquipmentPanel";
    }
}
