namespace Assets.Scripts.Models
{
    /// <summary>
    /// Builds the JM_ message of a name from the list it is given.
    /// </summary>
    public class JsonMessageFactory
    {
        public object BuildMessage(string messageName, object data)
        {
            throw new System.NotImplementedException();
        }
    }
}
