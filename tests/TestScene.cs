/*
 * Gives each test a freshly built example scene and ways to drive it like a player: commands run
 * through the host, UI objects are looked up by path, and Hold puts a stack into a quick slot and
 * selects it. The scene and pools are shared static state, so the constructor wipes them and the
 * assembly runs tests one at a time.
 */
using System.Linq;
using Assets.Scripts.Controllers;
using Assets.Scripts.Models;
using Assets.Scripts.Models.MultiplayerWorld;
using Example;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// The example's scene, built anew for each test, and its input commands.
    /// </summary>
    public abstract class TestScene
    {
        protected readonly GameManager GameManager;

        protected TestScene()
        {
            // Clearing the scene and both pools first keeps objects left by an earlier test out of
            // this one.
            EngineHost.ClearScene();
            WorldObjectsPool.WorldItemsPool.Clear();
            WorldObjectsPool.ResourceSpawnersPool.Clear();
            PlayGamesPlatform.Reset();
            GameManager = SceneBuilder.Build();
            // The built scene runs for 0.2 seconds of frames before any test command.
            Host.RunFrames(0.2f);
        }

        protected PlayerViewController Player
        {
            get { return GameManager.Player; }
        }

        protected static void Run(params string[] commands)
        {
            foreach (string command in commands)
            {
                Host.Execute(command);
            }
        }

        protected static GameObject Ui(string path)
        {
            return Host.UiObject(path);
        }

        /// <summary>
        /// Puts a stack into the player's inventory and makes its quick slot the active one.
        /// </summary>
        protected void Hold(string itemId, int amount)
        {
            Player.Inventory.Add(FactoryManager.ItemHolderFactory.GetItem(itemId, amount));
            // Refreshing the panel first makes the new stack appear in its quick slot before that
            // slot is clicked.
            Player.QuickslotsPanel.Refresh();
            int slot = Player.Inventory.Slots.FindIndex(h => h != null && h.Item.Name == itemId);
            // Slot names count from 1, so a stack at index 2 clicks Slot3.
            Run("click MainHud/Quickslots/Slot" + (slot + 1));
        }
    }
}
