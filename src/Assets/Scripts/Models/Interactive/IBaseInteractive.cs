/*
 * An interactive object, with Use, IsUsing and an IsNotUsingLocalization string.
 */
namespace Assets.Scripts.Models.Interactive
{
    public interface IBaseInteractive
    {
        string IsNotUsingLocalization { get; }
        bool Use();
        bool IsUsing();
    }
}
