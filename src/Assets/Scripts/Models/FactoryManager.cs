/*
 * Hands out one shared instance each of the item-holder, item and JSON-message factories through
 * static properties. Each factory is built on its first access and reused after that. Every caller
 * therefore sees the same factory, whether or not a FactoryManager component exists in the scene.
 */
using UnityEngine;

namespace Assets.Scripts.Models
{
    public class FactoryManager : MonoBehaviour
    {
        private static ItemHolderFactory _itemHolderFactory;
        private static ItemBaseFactory _itemBaseFactory;
        private static JsonMessageFactory _jsonMessageFactory;



        public static ItemHolderFactory ItemHolderFactory
        {
            get
            {
                if (_itemHolderFactory == null)
                    _itemHolderFactory = new ItemHolderFactory();
                return _itemHolderFactory;
            }
        }

        public static ItemBaseFactory ItemBaseFactory
        {
            get
            {
                if (_itemBaseFactory == null)
                    _itemBaseFactory = new ItemBaseFactory();
                return _itemBaseFactory;
            }
        }

        public static JsonMessageFactory JsonMessageFactory
        {
            get
            {
                if (_jsonMessageFactory == null)
                    _jsonMessageFactory = new JsonMessageFactory();
                return _jsonMessageFactory;
            }
        }
     }
}
