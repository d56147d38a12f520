/*
 * Holds a shop offer: a map from an item to its count, plus display fields. Derived offers fill
 * Items and then call SetPrice.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Models.Items.ShopItems
{
    public class ShopItem
    {
        /// <summary>
        /// Public and mutable, but entries added after SetPrice has run do not change Price.
        /// </summary>
        public Dictionary<ItemBase, int> Items = new Dictionary<ItemBase, int>();

        public int Price { get; private set; }

        public string IconSprite { get; protected set; }

        public string Name { get; protected set; }

        public string Description { get; protected set; }
        
        public ShopItem()
        {
        }

        /// <summary>
        /// Adds to Price instead of assigning it, so calling it a second time adds the whole sum
        /// again.
        /// </summary>
        protected virtual void SetPrice()
        {
            foreach (KeyValuePair<ItemBase, int> item in Items)
            {
                // For example, 10 planks with ShopPrice 10 add 100.
                Price += item.Key.ShopPrice * item.Value;
            }
        }
    }
}
