/*
 * System states: Loading is 0, Loaded is 1 and Unloaded is 2; the default is Loading.
 */
namespace uFrame.Kernel
{
    public enum SystemState
    {
        Loading = 0,
        Loaded = 1,
        Unloaded = 2,
    }
}
