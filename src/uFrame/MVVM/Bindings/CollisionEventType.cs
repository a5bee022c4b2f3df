/*
 * Collision phases: Enter is 0, Exit is 1 and Stay is 2; Enter is the default.
 */
namespace uFrame.MVVM.Bindings
{
    public enum CollisionEventType
    {
        Enter = 0,
        Exit = 1,
        Stay = 2,
    }
}
