namespace Assets.Scripts.Controllers.PlayerActions
{
    /// <summary>
    /// Something the player does over a time, such as a swing; done once its time has passed.
    /// </summary>
    public class BasePlayerAction
    {
        protected float Duration = 0.5f;
        protected float ElapsedTime;

        public bool IsDone { get; protected set; }

        public virtual void Init()
        {
            ElapsedTime = 0;
            IsDone = false;
        }

        public virtual void OnUpdate(float deltaTime)
        {
            ElapsedTime += deltaTime;
            if (ElapsedTime >= Duration)
            {
                IsDone = true;
            }
        }
    }
}
