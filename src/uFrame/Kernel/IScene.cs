/*
 * Scene contract with a settable name and a settable settings object.
 */
namespace uFrame.Kernel
{
    public interface IScene
    {
        string Name { get; set; }
        ISceneSettings _SettingsObject { get; set; }
    }
}
