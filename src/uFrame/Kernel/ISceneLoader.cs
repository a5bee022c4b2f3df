/*
 * Loader for one scene type: Load and Unload are enumerators that report progress as a float plus
 * text.
 */
using System;
using System.Collections;

namespace uFrame.Kernel
{
    public interface ISceneLoader
    {
        Type SceneType { get; }
        IEnumerator Load(object scene, Action<float, string> progressDelegate);
        IEnumerator Unload(object scene, Action<float, string> progressDelegate);
    }
}
