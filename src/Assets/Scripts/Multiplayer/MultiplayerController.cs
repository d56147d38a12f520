using System.Collections.Generic;
using Assets.Scripts.Controllers;
using GooglePlayGames.BasicApi.Multiplayer;

namespace Assets.Scripts.Multiplayer
{
    public class MultiplayerController
    {
        private readonly GameManager _gameManager;

        public MPUpdateListener UpdateListener;
        public bool LocalMpGameWasStarted { get; private set; }

        public MultiplayerController(GameManager gameManager)
        {
            _gameManager = gameManager;
        }

        public string GetMyParticipantId()
        {
            throw new System.NotImplementedException();
        }

        public List<Participant> GetAllPlayers()
        {
            throw new System.NotImplementedException();
        }

        public void SendMyUpdate(float posX, float posY, float posZ, float rotX, float rotY, float rotZ)
        {
            if (!LocalMpGameWasStarted)
            {
                return;
            }
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Sends a text to the other players while a multiplayer game runs.
        /// </summary>
        public void SendMessageToAll(string message)
        {
            if (!LocalMpGameWasStarted)
            {
                return;
            }
            throw new System.NotImplementedException();
        }

        public void SendMyAnimationUpdate(int animationType)
        {
            throw new System.NotImplementedException();
        }
    }
}
