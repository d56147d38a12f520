namespace Assets.Scripts.Controllers.World
{
    public class WorldItemConditionSwitcher : WorldItem
    {
        public void ActivateCondition()
        {
            throw new System.NotImplementedException();
        }
    }
}
