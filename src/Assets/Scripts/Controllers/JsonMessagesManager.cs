/*
 * Sends the game's JSON text to the other players through the player's multiplayer controller. It
 * also turns received JSON back into typed message objects and passes each one to the world
 * objects creator, the construction manager or the player. The manager keeps no state of its own
 * apart from the GameManager it reads from.
 */
using Assets.Scripts.Multiplayer;
using Assets.Scripts.Multiplayer.JsonMessages;
using fastJSON;

namespace Assets.Scripts.Controllers
{
    /// <summary>
    /// Sends the game's JSON messages to the other players and hands on those received.
    /// </summary>
    public class JsonMessagesManager
    {
        /// <summary>
        /// Player and ConstructionManager are read from here at each call, because GameManager
        /// creates this manager in Awake before the player exists.
        /// </summary>
        private readonly GameManager _gameManager;

        public JsonMessagesManager(GameManager gameManager)
        {
            _gameManager = gameManager;
        }

        public void SendMessageToAll(string message)
        {
            _gameManager.Player.LocalMultiplayerController.SendMessageToAll(message);
        }

        /// <summary>
        /// The host sends its world as world items, resource nodes and constructions, in that
        /// order, so a slave clears its own world on the world items.
        /// </summary>
        public void ReceiveMessage(string message)
        {
            ConstructionManager constructionManager = _gameManager.ConstructionManager;
            // fastJSON rebuilds the typed message object from the text, and the switch picks a
            // case by that type. Any other type falls through and nothing is done.
            switch (JSON.Instance.ToObject(message))
            {
                case JM_CreateWorldItem worldItems:
                    if (_gameManager.CurrentMultiplayerMode == MultiplayerMode.Slave)
                    {
                        _gameManager.Player.ClearWorldInfo();
                    }
                    _gameManager.WorldObjectsCreator.CreateWorldItems(worldItems);
                    break;
                case JM_CreateResourceSpawner spawners:
                    _gameManager.WorldObjectsCreator.CreateResourceSpawners(spawners);
                    break;
                case JM_CreateConstructions constructions:
                    constructionManager.RebuildMapConstructions(constructions);
                    // Constructions come last in the world transfer, so the player is told only
                    // here that the world information has arrived.
                    _gameManager.Player.ReceiveWorldInformation();
                    break;
                case JM_CreateFoundation foundation:
                    constructionManager.CreateFoundation(foundation);
                    break;
                case JM_CreateConstructionPart part:
                    constructionManager.AddConstructionPart(part);
                    break;
                case JM_DestroyConstructionPart part:
                    constructionManager.DestroyConstructionPart(part);
                    break;
                case JM_DestroyConstructions constructions:
                    constructionManager.DestroyMapConstructions(constructions);
                    break;
            }
        }
    }
}
