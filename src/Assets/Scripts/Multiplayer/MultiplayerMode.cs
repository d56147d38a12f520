/*
 * The local player's role in a room: Host or Slave.
 */
namespace Assets.Scripts.Multiplayer
{
    public enum MultiplayerMode
    {
        Host,
        Slave
    }
}
