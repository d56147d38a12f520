/*
 * Message listing resource spawners to create, one ResourceSpawnerCreateCommand each; the list
 * starts empty, not null.
 */
using System.Collections.Generic;
using Assets.Scripts.Multiplayer.JsonMessages.InternalData;

namespace Assets.Scripts.Multiplayer.JsonMessages
{
    public class JM_CreateResourceSpawner
    {
        public List<ResourceSpawnerCreateCommand> ResourceSpawners = new List<ResourceSpawnerCreateCommand>();
    }
}
