/*
 * Message listing world items to create; its list starts empty rather than null.
 */
using System.Collections.Generic;
using Assets.Scripts.Multiplayer.JsonMessages.InternalData;

namespace Assets.Scripts.Multiplayer.JsonMessages
{
    public class JM_CreateWorldItem
    {
        public List<WorldItemCreateCommand> WorldItems = new List<WorldItemCreateCommand>();
    }
}
