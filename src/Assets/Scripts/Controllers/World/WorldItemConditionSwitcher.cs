using UnityEngine;

namespace Assets.Scripts.Controllers.World
{
    /// <summary>
    /// A world item whose pick-up switches on another object.
    /// </summary>
    public class WorldItemConditionSwitcher : WorldItem
    {
        public GameObject ConditionObject;

        public void ActivateCondition()
        {
            ConditionObject.SetActive(true);
        }
    }
}
