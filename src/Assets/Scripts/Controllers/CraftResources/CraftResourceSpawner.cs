/*
 * Holds a minable resource node's remaining amount and hands out item stacks when it is mined. A
 * node starts either from Start, when InitByStart is set, or from Init with a game manager; both
 * roll the starting amount and register the node in WorldObjectsPool. Once initialized, Update
 * rechecks the player's distance once a second and keeps the player's NearResourceSpawners list in
 * step with it. MineResource lowers Amount and, for self-destroying nodes, starts SelfDestroy at
 * zero, which unregisters the node, flags OnDestroyState and destroys it a second later.
 */
using Assets.Scripts.Models;
using Assets.Scripts.Models.Items.Resource;
using Assets.Scripts.Models.MultiplayerWorld;
using UnityEngine;
using System.Collections;

namespace Assets.Scripts.Controllers.CraftResources
{
    public class CraftResourceSpawner : MonoBehaviour
    {
        public string PrefabName;
        public CraftResourceType ResourceType;
        public bool StepMining;
        public bool SelfDestroyWhenEmpty;
        public int MaxInitialAmount;
        public int MinInitialAmount;
        public int MaxMinedAmount;
        public int MinMinedAmount;
        public bool InitByStart;

        [HideInInspector]
        public int Amount;

        private GameManager _gameManager;
        private PlayerViewController _player;

        /// <summary>
        /// Seconds until the next distance check; counts down in Update and is reset to one second
        /// after each check.
        /// </summary>
        private float _timeToRefresh;

        /// <summary>
        /// Update does nothing until this is set by Start, Init or InitGM.
        /// </summary>
        private bool _initialized;

        [HideInInspector]
        public int GlobalId = -1;

        void Start()
        {
            // Only a node set to InitByStart (one placed in the scene) starts itself; one made
            // through Init (from the host's world) keeps the amount it was given.
            if (!InitByStart)
            {
                return;
            }
            if (StepMining)
            {
                // Random.Range with ints excludes the upper bound, so the amount lies from
                // MinInitialAmount to MaxInitialAmount - 1; a non-step node always starts full at
                // MaxInitialAmount.
                Amount = Random.Range(MinInitialAmount, MaxInitialAmount);
            }
            else
            {
                Amount = MaxInitialAmount;
            }
            _player = FindObjectOfType<PlayerViewController>();
            InitGM(_player.GameManager);
            WorldObjectsPool.AddResourceSpawner(this);
            _initialized = true;
        }

        public void Init(GameManager gameManager)
        {
            _gameManager = gameManager;
            if (StepMining)
            {
                Amount = Random.Range(MinInitialAmount, MaxInitialAmount);
            }
            else
            {
                Amount = MaxInitialAmount;
            }
            _player = _gameManager.Player;
            WorldObjectsPool.AddResourceSpawner(this);
            _initialized = true;
        }
        /// <summary>
        /// Sets only the game manager and the initialized flag; unlike Init it neither rolls an
        /// amount nor registers the node.
        /// </summary>
        public void InitGM(GameManager gameManager)
        {
            _gameManager = gameManager;
            _initialized = true;
       }

        /// <summary>
        /// Set once SelfDestroy has begun, for the second the node stays in the scene before it is
        /// destroyed.
        /// </summary>
        public bool OnDestroyState
        {
            get;
            private set;
        }

        void Update()
        {
            if (!_initialized)
            {
                return;
            }
            if (_timeToRefresh <= 0)
            {
                // A squared distance below 25 means within 5 units of the player; the Contains
                // checks keep the node listed at most once.
                if ((transform.position - _player.transform.position).sqrMagnitude < 25)
                {
                    if (!_player.NearResourceSpawners.Contains(this))
                    {
                        _player.NearResourceSpawners.Add(this);
                    }

                }
                else
                {
                    if (_player.NearResourceSpawners.Contains(this))
                    {
                        _player.NearResourceSpawners.Remove(this);
                    }
                }
                _timeToRefresh = 1.0f;
            }
            _timeToRefresh -= Time.deltaTime;
        }

        public string GetMiningSound()
        {
            if (ResourceType == CraftResourceType.Stone)
            {
                return "bullet_hit_metal";
            }
            if (ResourceType == CraftResourceType.Wood)
            {
                return "bullet_hit_concrete";
            }
            return "bullet_hit_concrete";
        }

        public string GetResourceName()
        {
            if (ResourceType == CraftResourceType.Stone)
            {
                return "stones";
            }
            if (ResourceType == CraftResourceType.Wood)
            {
                return "wood";
            }
            return "resources";
        }

        /// <summary>
        /// Mines one step: the amount removed is rolled like the starting amount, scaled by factor
        /// and rounded, e.g. 10 with factor 1.5 gives 15. Amount is lowered by it without clamping,
        /// so it can drop below zero.
        /// </summary>
        public ItemHolder MineResource(GameManager gameManager, float factor = 1)
        {
            if (Amount > 0)
            {

                int removeValue = 0;
                if (StepMining)
                {
                    removeValue = Random.Range(MinMinedAmount, MaxMinedAmount);
                }
                else
                {
                    removeValue = MaxMinedAmount;
                }
                removeValue = Mathf.RoundToInt(removeValue * factor);

                Amount -= removeValue;

                if (Amount <= 0 && SelfDestroyWhenEmpty)
                {
                    StartCoroutine(SelfDestroy());
                }

                if (ResourceType == CraftResourceType.Stone)
                {
                    // rnd is 0 to 99: 0 to 60 yields stone (61 in 100), 61 to 80 metal ore (20 in
                    // 100) and 81 to 99 sulfur ore (19 in 100).
                    int rnd = Random.Range(0, 100);
                    if (rnd >= 0 && rnd<= 60)
                        return
                            new ItemHolder(new StoneResource(),
                                removeValue);
                    if (rnd> 60 && rnd <= 80)
                        return
                            new ItemHolder(new MetalOre(),
                                removeValue);
                    if (rnd > 80 && rnd <= 100)
                        return
                         new ItemHolder(new SulfurOre(),
                             removeValue);
                    return
                           new ItemHolder(new StoneResource(),
                               removeValue);

                }
                if (ResourceType == CraftResourceType.Wood)
                {
                    return
                        new ItemHolder(new WoodResource(),
                        removeValue);
                }

                // Types other than Stone and Wood still spend Amount but return null.
                return null;
            }
            else
            {
                // An already empty node yields nothing; a self-destroying one starts its removal
                // here too.
                if (Amount <= 0 && SelfDestroyWhenEmpty)
                {
                    StartCoroutine(SelfDestroy());
                }

                return null;
            }
        }

        /// <summary>
        /// Unregisters the node from the world creator and flags it at once, then waits one second
        /// before the object is removed.
        /// </summary>
        private IEnumerator SelfDestroy()
        {
            _gameManager.WorldObjectsCreator.RemoveResourceSpawner(this);
            OnDestroyState = true;
            yield return new WaitForSeconds(1.0f);
            DestroyObject();
        }

        /// <summary>
        /// Drops the node from the player's nearby list before destroying it, so the list doesn't
        /// keep this destroyed node.
        /// </summary>
        public void DestroyObject()
        {
            if (_player.NearResourceSpawners.Contains(this))
            {
                _player.NearResourceSpawners.Remove(this);
            }
            Destroy(gameObject);
        }
    }
}
