using Assets.Scripts.Models;
using Assets.Scripts.Multiplayer;
using UnityEngine;

namespace Assets.Scripts.Controllers
{
    /// <summary>
    /// The start of the game: on the scene object "GameManager" it creates the managers and the
    /// player, so every other component finds them ready in its own Start.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public DisplayManager DisplayManager { get; private set; }
        public SoundManager SoundManager { get; private set; }
        public GooglePlayServicesController GooglePlayServicesController { get; private set; }
        public PlayerViewController Player { get; private set; }
        public WorldObjectsCreator WorldObjectsCreator { get; private set; }
        public ResourcesManager ResourcesManager { get; private set; }
        public ConstructionManager ConstructionManager { get; private set; }
        public GroundPlacedItemsController GroundPlacedItemsController { get; private set; }
        public JsonMessagesManager JsonMessagesManager { get; private set; }
        public MultiplayerMode CurrentMultiplayerMode;

        void Awake()
        {
            DisplayManager = new DisplayManager();
            SoundManager = new SoundManager();
            ResourcesManager = new ResourcesManager();
            GooglePlayServicesController = new GooglePlayServicesController();
            WorldObjectsCreator = new WorldObjectsCreator(this);
            ConstructionManager = gameObject.AddComponent<ConstructionManager>();
            ConstructionManager.Init(this);
            GroundPlacedItemsController = new GroundPlacedItemsController(this);
            JsonMessagesManager = new JsonMessagesManager(this);

            Player = Instantiate(Resources.Load<GameObject>("Prefabs/Player")).GetComponent<PlayerViewController>();
            Player.Init(this);
            // The animals of the scene follow the player that is made here.
            foreach (Animal animal in FindObjectsOfType<Animal>())
            {
                animal.Player = Player;
            }
        }
    }
}
