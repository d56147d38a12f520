/*
 * Checks real-time multiplayer through the PlayGames RealTime object. As host, the game sends its
 * world and applies the opponent's updates. As slave, it waits for the host's world messages
 * before it is ready. World setup travels as fastJSON messages, while position and animation
 * updates are pipe-separated strings.
 */
using System.Linq;
using Assets.Scripts.Controllers.CraftResources;
using Assets.Scripts.Models.MapConstructions;
using Assets.Scripts.Models.MultiplayerWorld;
using Assets.Scripts.Multiplayer;
using Assets.Scripts.Multiplayer.JsonMessages;
using Assets.Scripts.Multiplayer.JsonMessages.InternalData;
using fastJSON;
using GooglePlayGames;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MultiplayerTests : TestScene
    {
        [Fact]
        public void HostSendsTheWorldAndMovesTheOpponent()
        {
            // Joining p2 makes this side host, with exactly one opponent view.
            Run("join p2");
            Assert.Equal(MultiplayerMode.Host, GameManager.CurrentMultiplayerMode);
            OpponentViewController opponent = Object.FindObjectsOfType<OpponentViewController>().Single();
            // The messages go out in this order: world items, resource spawners, constructions,
            // then the first position update.
            string[] sent = PlayGamesPlatform.Instance.RealTime.Sent.Select(m => m.Text).ToArray();
            Assert.Contains("JM_CreateWorldItem", sent[0]);
            Assert.Contains("\"ItemType\":\"Wood\"", sent[0]);
            Assert.Contains("Prefabs/Resources/Tree", sent[1]);
            Assert.Contains("JM_CreateConstructions", sent[2]);
            Assert.Contains("U|0|0|0", sent[3]);
            Assert.Contains("A|0", sent);
            // After U come position 3, 0, 4 and then angles 0, 90, 0, and the asserts read the
            // middle angle as y. A|2 triggers Running, and the host's own A|0 is among the
            // messages it sent.
            Run("recv p2 U|3|0|4|0|90|0", "recv p2 A|2");
            Assert.Equal(new Vector3(3, 0, 4), opponent.transform.position);
            Assert.Equal(90, opponent.transform.rotation.eulerAngles.y, 3);
            Assert.Equal("Running", opponent.Animator.LastTrigger);
        }

        [Fact]
        public void SlaveRebuildsTheWorldOfTheHost()
        {
            // Joining p0 makes this side slave, and it is not ready until the host's three world
            // messages arrive.
            Run("join p0");
            Assert.Equal(MultiplayerMode.Slave, GameManager.CurrentMultiplayerMode);
            Assert.False(Player.MultiplayerReady);
            JM_CreateWorldItem items = new JM_CreateWorldItem();
            items.WorldItems.Add(new WorldItemCreateCommand { ItemType = "Cloth", Amount = 3, PosX = 6, PosZ = 25 });
            JM_CreateResourceSpawner nodes = new JM_CreateResourceSpawner();
            nodes.ResourceSpawners.Add(new ResourceSpawnerCreateCommand { PrefabName = "Prefabs/Resources/Rock", Amount = 12, PosX = -20 });
            // Items, spawners and an empty constructions list arrive, then 0.2 s pass. The player
            // is then ready, and the world holds only what the host sent: one cloth item and one
            // rock spawner of 12 at x = -20.
            Run("recv p0 " + JSON.Instance.ToJSON(items), "recv p0 " + JSON.Instance.ToJSON(nodes),
                "recv p0 " + JSON.Instance.ToJSON(new JM_CreateConstructions()), "wait 0.2");
            Assert.True(Player.MultiplayerReady);
            Assert.Single(Object.FindObjectsOfType<OpponentViewController>());
            Assert.Equal("Cloth", WorldObjectsPool.WorldItemsPool.Values.Single().ItemType);
            CraftResourceSpawner node = WorldObjectsPool.ResourceSpawnersPool.Values.Single();
            Assert.Equal(12, node.Amount);
            Assert.Equal(-20, node.transform.position.x);
            Assert.Single(Object.FindObjectsOfType<CraftResourceSpawner>());
            // A foundation message registers its square at (8, 40) and spawns a foundation.
            Run("recv p0 " + JSON.Instance.ToJSON(new JM_CreateFoundation { PosX = 8, PosZ = 40 }));
            Assert.Equal(40, GameManager.ConstructionManager.GetSquare(8, 40).PosZ);
            Assert.NotNull(Object.FindObjectOfType<ConstructionFoundationController>());
        }
    }
}
