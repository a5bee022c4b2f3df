/*
 * Scene lifecycle states with explicit values from 0 (Loading) to 7 (Destructed).
 */
namespace uFrame.Kernel
{
    public enum SceneState
    {
        Loading = 0,
        Update = 1,
        Loaded = 2,
        Unloading = 3,
        Unloaded = 4,
        Instantiating = 5,
        Instantiated = 6,
        Destructed = 7,
    }
}
