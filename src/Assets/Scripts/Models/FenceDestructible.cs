/*
 * Gives a fence 2000 hit points, set in Start, that drop by the damage of whatever item hits it;
 * at zero or below the whole GameObject is destroyed. GetHp and GetMaxHp report the current and
 * starting values.
 */
using Assets.Scripts.Models.Items;
using UnityEngine;


namespace Assets.Scripts.Models
{
    public class FenceDestructible : MonoBehaviour, IDestructibleThing
    {
        private float _maxHp;
        private float _currentHp;

        // Use this for initialization
        void Start()
        {
            _maxHp = 2000;
            _currentHp = _maxHp;
        }

        public void Hit(ItemHolder item)
        {
            _currentHp -= item.Item.DamagePoints;
            if (_currentHp <= 0f)
                SelfDestroy();
        }
        public float GetHp()
        {
            return _currentHp;
        }
        public float GetMaxHp()
        {
            return _maxHp;
        }
        private void SelfDestroy()
        {
            Destroy(gameObject);
        }
    }
}
