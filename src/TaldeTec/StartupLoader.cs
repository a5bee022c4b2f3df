/*
 * Declares loaders for the Startup, Main and CheckForUpdates scenes, each as a base class and a
 * derived class. Every LoadScene and UnloadScene is an iterator that ends at once with yield
 * break. Loading or unloading therefore finishes on its first step, and progressDelegate is never
 * called.
 */
using System;

namespace TaldeTec
{
    using uFrame;
    using System;
    using System.Collections;
    using UnityEngine;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Bindings;
    using uFrame.IOC;

    public class StartupLoaderBase : SceneLoader<Startup> {
        /// <summary>
        /// An empty iterator returns false on its first MoveNext, so the caller sees the load as
        /// complete immediately.
        /// </summary>
        protected override IEnumerator LoadScene(Startup scene, Action<float, string> progressDelegate) {
            yield break;
        }
        protected override IEnumerator UnloadScene(Startup scene, Action<float, string> progressDelegate) {
            yield break;
        }
    }

    public class MainLoaderBase : SceneLoader<Main> {
        protected override IEnumerator LoadScene(Main scene, Action<float, string> progressDelegate) {
            yield break;
        }
        protected override IEnumerator UnloadScene(Main scene, Action<float, string> progressDelegate) {
            yield break;
        }
    }

    public class CheckForUpdatesLoaderBase : SceneLoader<CheckForUpdates> {
        protected override IEnumerator LoadScene(CheckForUpdates scene, Action<float, string> progressDelegate) {
            yield break;
        }
        protected override IEnumerator UnloadScene(CheckForUpdates scene, Action<float, string> progressDelegate) {
            yield break;
        }
    }

    /// <summary>
    /// These overrides replace the base iterators and never call base, so any work later added to a
    /// base loader would not run through the derived class.
    /// </summary>
    public class CheckForUpdatesLoader : CheckForUpdatesLoaderBase {
        protected override IEnumerator LoadScene(CheckForUpdates scene, Action<float, string> progressDelegate) {
            yield break;
        }
        protected override IEnumerator UnloadScene(CheckForUpdates scene, Action<float, string> progressDelegate) {
            yield break;
        }
    }

    public class MainLoader : MainLoaderBase {
        protected override IEnumerator LoadScene(Main scene, Action<float, string> progressDelegate) {
            yield break;
        }
        protected override IEnumerator UnloadScene(Main scene, Action<float, string> progressDelegate) {
            yield break;
        }
    }

    public class StartupLoader : StartupLoaderBase {
        protected override IEnumerator LoadScene(Startup scene, Action<float, string> progressDelegate) {
            yield break;
        }
        protected override IEnumerator UnloadScene(Startup scene, Action<float, string> progressDelegate) {
            yield break;
        }
    }
}
