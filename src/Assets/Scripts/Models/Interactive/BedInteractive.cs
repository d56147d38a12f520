/*
 * Makes a bed usable, carryable and breakable. Use shows a sleep panel, loaded from Resources on
 * first use and initialised with the GameManager found in Start. Grab moves the bed onto the
 * player's drop spot and Place puts it back, and IsUsing is true only while the bed is carried.
 * Hits lower StrengthPoints until the bed is destroyed.
 */
using Assets.Scripts.Controllers;
using Assets.Scripts.Models.Items;
using Assets.Scripts.UI;
using UnityEngine;

namespace Assets.Scripts.Models.Interactive
{
    public class BedInteractive : MonoBehaviour, IDestructibleThing, IBaseInteractive, IMoveable
    {
        public float StrengthPoints;
        private float _maxHp;
        public string IsNotUsingLocalization { get { return null; } }
        private GameManager _gameManager;
        private GameObject _panelPrefab;
        private Transform _oldParentTransform;
        private bool _isUsing;

        // Use this for initialization
        void Start()
        {
            _gameManager = FindObjectOfType<GameManager>();
            // Start overwrites any inspector value with 250, which also becomes the maximum that
            // GetMaxHp reports.
            StrengthPoints = 250f;
            _maxHp = StrengthPoints;
        }

        // Update is called once per frame
        void Update()
        {

        }

        public bool Use()
        {

            // The prefab is loaded on the first Use and cached in the field for later calls.
            if (_panelPrefab == null)
                _panelPrefab = Resources.Load<GameObject>("Prefabs/UI/SleepInBedPanel");
            UIView panel = _gameManager.DisplayManager.ShowView(_panelPrefab);
            panel.Init(_gameManager);
            return true;
        }
        public bool IsUsing()
        {
            return _isUsing;
        }

        public void Hit(ItemHolder item)
        {
            StrengthPoints -= item.Item.DamagePoints;
            if (StrengthPoints <= 0f)
                SelfDestroy();
        }
        public float GetHp()
        {
            return StrengthPoints;
        }
        public float GetMaxHp()
        {
            return _maxHp;
        }
        public bool Grab(PlayerViewController player)
        {
            _isUsing = true;
            _oldParentTransform = transform.parent;
            // The bed is parented to the player's drop spot with zeroed local position and
            // rotation, and made kinematic so physics doesn't pull it away while carried.
            transform.parent = player.DropObjectSpawnPlace.transform;
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            GetComponent<Rigidbody>().isKinematic = true;
            return true;
        }

        public bool Place()
        {
            _isUsing = false;
            // Restores the parent saved by Grab and hands the bed back to physics.
            transform.parent = _oldParentTransform;
            GetComponent<Rigidbody>().isKinematic = false;
            return true;
      
        }
        private void SelfDestroy()
        {
            Destroy(gameObject);
        }
    }
}
