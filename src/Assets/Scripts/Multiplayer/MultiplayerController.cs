using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Assets.Scripts.Controllers;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

namespace Assets.Scripts.Multiplayer
{
    /// <summary>
    /// Asks Google Play Games for a quick game of two and listens to its room. Messages are UTF-8
    /// text: "U|x|y|z|rx|ry|rz" a position, "A|type" an animation, "C|action|target" an action, and
    /// JSON (starting with '{') the game's messages.
    /// </summary>
    public class MultiplayerController : RealTimeMultiplayerListener
    {
        private readonly GameManager _gameManager;

        public MPUpdateListener UpdateListener;
        public bool LocalMpGameWasStarted { get; private set; }

        public MultiplayerController(GameManager gameManager)
        {
            _gameManager = gameManager;
            PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 1, 0, this);
        }

        public string GetMyParticipantId()
        {
            return PlayGamesPlatform.Instance.RealTime.GetSelf().ParticipantId;
        }

        /// <summary>
        /// All players of the room, this one too, sorted by participant id.
        /// </summary>
        public List<Participant> GetAllPlayers()
        {
            return PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants();
        }

        public void SendMyUpdate(float posX, float posY, float posZ, float rotX, float rotY, float rotZ)
        {
            SendMessageToAll(FormattableString.Invariant($"U|{posX}|{posY}|{posZ}|{rotX}|{rotY}|{rotZ}"));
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
            PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, Encoding.UTF8.GetBytes(message));
        }

        public void SendMyAnimationUpdate(int animationType)
        {
            SendMessageToAll("A|" + animationType);
        }

        /// <summary>
        /// Both sides see the same participants, so both agree that the lowest id hosts.
        /// </summary>
        public void OnRoomConnected(bool success)
        {
            if (!success)
            {
                return;
            }
            _gameManager.CurrentMultiplayerMode = GetAllPlayers()[0].ParticipantId == GetMyParticipantId() ? MultiplayerMode.Host : MultiplayerMode.Slave;
            LocalMpGameWasStarted = true;
        }

        public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data)
        {
            string message = Encoding.UTF8.GetString(data);
            if (message.StartsWith("{"))
            {
                _gameManager.JsonMessagesManager.ReceiveMessage(message);
                return;
            }
            string[] parts = message.Split('|');
            switch (parts[0])
            {
                case "U":
                    UpdateListener.UpdateReceived(senderId, Float(parts[1]), Float(parts[2]), Float(parts[3]), Float(parts[4]), Float(parts[5]), Float(parts[6]));
                    break;
                case "A":
                    UpdateListener.AnimationUpdateReceived(senderId, int.Parse(parts[1]));
                    break;
                case "C":
                    UpdateListener.ActionUpdateReceived(senderId, int.Parse(parts[1]), int.Parse(parts[2]));
                    break;
            }
        }

        private static float Float(string text)
        {
            return float.Parse(text, CultureInfo.InvariantCulture);
        }

        public void OnRoomSetupProgress(float percent)
        {
        }

        public void OnLeftRoom()
        {
        }

        public void OnParticipantLeft(Participant participant)
        {
        }

        public void OnPeersConnected(string[] participantIds)
        {
        }

        public void OnPeersDisconnected(string[] participantIds)
        {
        }
    }
}
