namespace Assets.Scripts.Controllers
{
    /// <summary>
    /// Sends the game's JSON messages to the other players and hands on those received.
    /// </summary>
    public class JsonMessagesManager
    {
        private readonly GameManager _gameManager;

        public JsonMessagesManager(GameManager gameManager)
        {
            _gameManager = gameManager;
        }

        public void SendMessageToAll(string message)
        {
            _gameManager.Player.LocalMultiplayerController.SendMessageToAll(message);
        }
    }
}
