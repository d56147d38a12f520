/*
 * Message listing construction squares to create; its list starts empty rather than null.
 */
using System.Collections.Generic;
using Assets.Scripts.Multiplayer.JsonMessages.InternalData;

namespace Assets.Scripts.Multiplayer.JsonMessages
{
    public class JM_CreateConstructions
    {
        public List<ConstructionSquareCreateCommand> Constructions = new List<ConstructionSquareCreateCommand>();
    }
}
