/*
 * Pairs an effect type name with an integer point value.
 */
using UnityEngine;
using Assets.Scripts.Models;
using Assets.Scripts.Models.Items;

namespace Assets.Scripts.Models.Items
{
    public class BaseItemEffect
    {
        public string EffectType;
        public int EffectPoints;
    }
}
