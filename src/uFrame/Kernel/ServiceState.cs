/*
 * Service states, numbered explicitly from 0 (Loading) to 2 (Unloaded).
 */
namespace uFrame.Kernel
{
    public enum ServiceState
    {
        Loading = 0,
        Loaded = 1,
        Unloaded = 2,
    }
}
