/*
 * Animation codes; OpponentViewController fires each name as an Animator trigger.
 */
namespace Assets.Scripts.Multiplayer
{
    public enum PlayerAnimationType
    {
        Idle,
        Walking,
        Running,
        MeleeAttack,
        BowAttack,
        ColtAttack
    }
}
