using System.Collections.Generic;
using Assets.Scripts.Controllers;
using Assets.Scripts.Models;
using Assets.Scripts.Models.Items;
using UnityEngine;

namespace Assets.Scripts.UI.HUD
{
    /// <summary>
    /// The items the player can craft, a labelled child object each, named after the item's factory
    /// id without spaces. A click takes the recipe's resources from the inventory and, after the
    /// craft time, adds the item; a finished item waits until the inventory has room for it.
    /// </summary>
    public class CraftPanel : MonoBehaviour
    {
        /// <summary>
        /// Factory ids of the items craftable from the start.
        /// </summary>
        public List<string> Items = new List<string>();
        private readonly List<string> _listed = new List<string>();
        // Each craft with its finished item once handed out (null before).
        private readonly List<KeyValuePair<CraftProgress, ItemHolder>> _crafts = new List<KeyValuePair<CraftProgress, ItemHolder>>();
        private GameManager _gameManager;
        private PlayerViewController _player;

        public void Init(GameManager gameManager, PlayerViewController player)
        {
            _gameManager = gameManager;
            _player = player;
            foreach (string itemId in Items)
            {
                AddItem(FactoryManager.ItemHolderFactory.GetItem(itemId, 1).Item);
            }
        }

        public bool AddItem(ItemBase item)
        {
            if (_listed.Contains(item.Name))
            {
                return false;
            }
            _listed.Add(item.Name);
            GameObject entry = new GameObject(item.Name.Replace(" ", ""));
            entry.transform.SetParent(transform, false);
            entry.AddComponent<UILabel>().text = item.Name;
            string itemId = item.Name;
            UIEventListener.Get(entry).onClick += go => Craft(itemId);
            return true;
        }

        private void Craft(string itemId)
        {
            // A fresh item for each craft, so crafted tools do not share their durability.
            ItemBase item = FactoryManager.ItemHolderFactory.GetItem(itemId, 1).Item;
            string missing = string.Empty;
            foreach (KeyValuePair<ItemBase, int> resource in item.Recipe)
            {
                int lacking = resource.Value - _player.Inventory.GetAmountResource(resource.Key.GetType());
                if (lacking > 0)
                {
                    missing += " " + resource.Key.Name + " x" + lacking;
                }
            }
            if (missing.Length > 0)
            {
                _player.MainHud.InfoLog.ShowText("Not enough resources:" + missing);
                return;
            }
            foreach (KeyValuePair<ItemBase, int> resource in item.Recipe)
            {
                _player.Inventory.RemoveResource(resource.Key.GetType(), resource.Value);
            }
            CraftProgress craft = new CraftProgress();
            craft.Init(item, 1);
            _crafts.Add(new KeyValuePair<CraftProgress, ItemHolder>(craft, null));
            _player.MainHud.InfoLog.ShowText(item.Name + " crafting");
        }

        void Update()
        {
            for (int i = 0; i < _crafts.Count; i++)
            {
                if (_crafts[i].Key.IsDone())
                {
                    // GetItem hands the item out only once, so it is kept here until it fits.
                    ItemHolder itemHolder = _crafts[i].Value ?? _crafts[i].Key.GetItem();
                    if (!_player.Inventory.Add(itemHolder))
                    {
                        _crafts[i] = new KeyValuePair<CraftProgress, ItemHolder>(_crafts[i].Key, itemHolder);
                        continue;
                    }
                    _crafts.RemoveAt(i--);
                    _player.MainHud.InfoLog.ShowText(itemHolder.Item.Name + " " + itemHolder.Amount + " crafted");
                }
            }
        }
    }
}
