/*
 * Init wires each button to the matching PlayerViewController handler and initialises the craft
 * panel. It starts with the construction help buttons and the stats view hidden. While the stats
 * view is active, Update rewrites its label every frame from the player's stats. Init must run
 * before the view opens, because Update reads the player stored there.
 */
using Assets.Scripts.Controllers;
using Assets.Scripts.Models;
using UnityEngine;

namespace Assets.Scripts.UI.HUD
{
    /// <summary>
    /// The player's screen: its buttons call the player's handlers; the stats view shows the
    /// player's stats while it is open.
    /// </summary>
    public class PlayerMainHUD : MonoBehaviour
    {
        public UISprite BloodEffectSprite;
        public UILabel InteractionLabel;
        public InfoLog InfoLog;
        public UseButton UseButton;
        public CraftPanel CraftPanel;
        public GameObject AttackButton;
        public GameObject InventoryButton;
        public GameObject EquipmentButton;
        public GameObject JumpButton;
        public GameObject SprintButton;
        public GameObject StatsButton;
        public GameObject RespawnButton;
        public GameObject ConstructionHelpButtons;
        public GameObject StatsView;
        public UILabel StatsLabel;

        private PlayerViewController _player;

        public void Init(GameManager gameManager, PlayerViewController player)
        {
            _player = player;
            UIEventListener.Get(AttackButton).onClick += player.AttackButtonClicked;
            // Use and sprint are hold actions, so they subscribe to onPress, which NGUI calls with
            // true on press and false on release.
            UIEventListener.Get(UseButton.gameObject).onPress += player.UseButtonPressed;
            UIEventListener.Get(InventoryButton).onClick += player.InventoryButtonClicked;
            UIEventListener.Get(EquipmentButton).onClick += player.EquipmentButtonClicked;
            UIEventListener.Get(JumpButton).onClick += player.JumpButtonClicked;
            UIEventListener.Get(SprintButton).onPress += player.SprintButtonPressed;
            UIEventListener.Get(StatsButton).onClick += player.StatsButtonClicked;
            // Respawn takes no argument, so a lambda drops the clicked GameObject.
            UIEventListener.Get(RespawnButton).onClick += go => player.Respawn();
            CraftPanel.Init(gameManager, player);
            EnableConstructionHelpButtons(false);
            StatsView.SetActive(false);
        }

        public void EnableConstructionHelpButtons(bool enable)
        {
            ConstructionHelpButtons.SetActive(enable);
        }

        public void ToggleView()
        {
            StatsView.SetActive(!StatsView.activeSelf);
            // Called directly so the label is filled on the frame the view opens, instead of
            // waiting for the next Update.
            Update();
        }

        void Update()
        {
            if (StatsView.activeSelf)
            {
                // The {n:0} format rounds each stat to a whole number; for example, a health of
                // 57.6 shows as "Health 58".
                StatsLabel.text = string.Format("Health {0:0} Hunger {1:0} Thirst {2:0} Energy {3:0} Oxygen {4:0}",
                    _player.Health, _player.Hunger, _player.Thirst, _player.Energy, _player.O2Level);
            }
        }
    }
}
