using Assets.Scripts.Controllers;
using Assets.Scripts.Models;
using Assets.Scripts.Models.Items;
using UnityEngine;

namespace Assets.Scripts.UI.HUD
{
    public class CraftPanel : MonoBehaviour
    {
        private GameManager _gameManager;
        private PlayerViewController _player;

        public void Init(GameManager gameManager, PlayerViewController player)
        {
            _gameManager = gameManager;
            _player = player;
        }

        public bool AddItem(ItemBase item)
        {
            throw new System.NotImplementedException();
        }
    }
}
