// Stand-in for Google Play Games real-time multiplayer (GooglePlayGames.BasicApi.Multiplayer):
// one local room; what other devices would do is handed in through the host side (Join, Receive).
using System;
using System.Collections.Generic;
using System.Text;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Participant
    {
        public Participant(string id, string displayName)
        {
            ParticipantId = id;
            DisplayName = displayName;
        }

        public string ParticipantId { get; private set; }

        public string DisplayName { get; private set; }
    }

    public interface RealTimeMultiplayerListener
    {
        void OnRoomSetupProgress(float percent);
        void OnRoomConnected(bool success);
        void OnLeftRoom();
        void OnParticipantLeft(Participant participant);
        void OnPeersConnected(string[] participantIds);
        void OnPeersDisconnected(string[] participantIds);
        void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
    }

    // One message sent by the local player: Recipient is null for a send to all.
    public record SentMessage(string Recipient, byte[] Data)
    {
        public string Text
        {
            get { return Encoding.UTF8.GetString(Data); }
        }
    }

    public class RealTimeClient
    {
        /// <summary>
        /// The local id is fixed and display names equal ids here; the real service assigns both.
        /// </summary>
        public const string SelfId = "p1";

        private readonly Participant _self = new Participant(SelfId, SelfId);
        private readonly Dictionary<string, Participant> _participants = new Dictionary<string, Participant>();
        private RealTimeMultiplayerListener _listener;
        private uint _minOpponents;
        private bool _connected;

        // Host side: everything the local player sent while the room was connected.
        public List<SentMessage> Sent { get; } = new List<SentMessage>();

        public RealTimeClient()
        {
            _participants[SelfId] = _self;
        }

        /// <summary>
        /// Ignores maxOpponents and variant and does no matchmaking: the room connects once at
        /// least minOpponents others have joined, with progress jumping from 0 to 100.
        /// </summary>
        public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
        {
            // Participants who joined before the game asked for a room are in it from the start.
            _listener = listener;
            _minOpponents = minOpponents;
            _connected = false;
            listener.OnRoomSetupProgress(0f);
            if (_participants.Count > 1)
            {
                List<string> others = new List<string>(_participants.Keys);
                others.Remove(SelfId);
                others.Sort(string.CompareOrdinal);
                listener.OnPeersConnected(others.ToArray());
            }
            ConnectIfReady();
        }

        public List<Participant> GetConnectedParticipants()
        {
            List<Participant> result = new List<Participant>(_participants.Values);
            result.Sort((a, b) => string.CompareOrdinal(a.ParticipantId, b.ParticipantId));
            return result;
        }

        public Participant GetSelf()
        {
            return _self;
        }

        public bool IsRoomConnected()
        {
            return _connected;
        }

        public void SendMessageToAll(bool reliable, byte[] data)
        {
            Record(null, data);
        }

        public void SendMessage(bool reliable, string participantId, byte[] data)
        {
            Record(participantId, data);
        }

        public void LeaveRoom()
        {
            RealTimeMultiplayerListener listener = _listener;
            _listener = null;
            _connected = false;
            _participants.Clear();
            _participants[SelfId] = _self;
            if (listener != null)
            {
                listener.OnLeftRoom();
            }
        }

        // Host side: another device's player joins the room.
        public void Join(string participantId)
        {
            if (_participants.ContainsKey(participantId))
            {
                return;
            }
            _participants[participantId] = new Participant(participantId, participantId);
            if (_listener == null)
            {
                return;
            }
            _listener.OnPeersConnected(new[] { participantId });
            ConnectIfReady();
        }

        // Host side: that participant sends data to the local player.
        public void Receive(string senderId, byte[] data)
        {
            if (_listener != null)
            {
                // Every message is reported as reliable.
                _listener.OnRealTimeMessageReceived(true, senderId, data);
            }
        }

        private void ConnectIfReady()
        {
            if (_connected || _listener == null || _participants.Count - 1 < _minOpponents)
            {
                return;
            }
            _connected = true;
            _listener.OnRoomSetupProgress(100f);
            _listener.OnRoomConnected(true);
        }

        /// <summary>
        /// Nothing reaches another device: sends are only recorded and printed, the reliable flag
        /// is ignored, and a send made before the room connects is dropped.
        /// </summary>
        private void Record(string recipient, byte[] data)
        {
            if (!_connected)
            {
                return;
            }
            Sent.Add(new SentMessage(recipient, data));
            Console.Out.WriteLine("[GPG send] " + Encoding.UTF8.GetString(data));
        }
    }
}
