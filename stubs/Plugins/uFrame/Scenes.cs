// Stand-in for uFrame's scene layer, written from the game's calls: a scene root that loads the
// kernel scene when the kernel is absent, scene loaders, and the service that runs them and
// answers LoadSceneCommand / UnloadSceneCommand through the engine's scene manager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace uFrame.Kernel
{
    public interface ISceneSettings
    {
        string[] Includes { get; set; }
    }

    public class SceneSettings<T> : ISceneSettings where T : IScene
    {
        public string[] Includes { get; set; } = new string[0];
    }

    public class LoadSceneCommand
    {
        public string SceneName { get; set; }
        public ISceneSettings Settings { get; set; }
        public bool RestrictToSingleScene { get; set; }
    }

    public class UnloadSceneCommand
    {
        public string SceneName { get; set; }
    }

    public struct SceneAwakeEvent
    {
        public IScene Scene;
    }

    public struct SceneLoaderEvent
    {
        public SceneState State;
        public IScene SceneRoot;
        public string Name;
        public float Progress;
        public string ProgressMessage;
    }

    /// <summary>The root object of a game scene.</summary>
    public class Scene : uFrameComponent, IScene
    {
        public virtual string DefaultKernelScene { get { return null; } }
        public string Name { get; set; }
        public ISceneSettings _SettingsObject { get; set; }

        protected override void Start()
        {
            if (string.IsNullOrEmpty(Name)) Name = gameObject.scene.name;
            if (!uFrameKernel.IsKernelLoaded && !uFrameKernel.IsKernelLoading && uFrameKernel.Instance == null && !string.IsNullOrEmpty(DefaultKernelScene))
            {
                uFrameKernel.IsKernelLoading = true;
                SceneManager.LoadSceneAsync(DefaultKernelScene, LoadSceneMode.Additive);
            }
            base.Start();
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            Publish(new SceneAwakeEvent { Scene = this });
        }
    }

    /// <summary>Loads and unloads one kind of scene root; kernel children find it by scene type.</summary>
    public abstract class SceneLoader<T> : uFrameComponent, ISceneLoader where T : IScene
    {
        public virtual Type SceneType { get { return typeof(T); } }

        public IEnumerator Load(object scene, Action<float, string> progressDelegate) { return LoadScene((T)scene, progressDelegate); }

        public IEnumerator Unload(object scene, Action<float, string> progressDelegate) { return UnloadScene((T)scene, progressDelegate); }

        protected abstract IEnumerator LoadScene(T scene, Action<float, string> progressDelegate);
        protected abstract IEnumerator UnloadScene(T scene, Action<float, string> progressDelegate);
    }

    /// <summary>Runs a scene's loader when the scene wakes, and loads or unloads scenes on command.</summary>
    public class SceneManagementService : SystemServiceMonoBehavior
    {
        readonly List<IScene> m_LoadedScenes = new List<IScene>();

        public override void Setup()
        {
            base.Setup();
            OnEvent<SceneAwakeEvent>().Subscribe(e => StartCoroutine(SetupScene(e.Scene)));
            OnEvent<LoadSceneCommand>().Subscribe(c => SceneManager.LoadSceneAsync(c.SceneName, LoadSceneMode.Additive));
            OnEvent<UnloadSceneCommand>().Subscribe(c => StartCoroutine(UnloadScene(c.SceneName)));
        }

        ISceneLoader LoaderFor(IScene scene)
        {
            return uFrameKernel.Instance.GetComponentsInChildren<ISceneLoader>(true).FirstOrDefault(l => l.SceneType == scene.GetType());
        }

        IEnumerator SetupScene(IScene scene)
        {
            Publish(new SceneLoaderEvent { State = SceneState.Loading, SceneRoot = scene, Name = scene.Name });
            var loader = LoaderFor(scene);
            if (loader != null) yield return StartCoroutine(loader.Load(scene, (p, m) => Publish(new SceneLoaderEvent { State = SceneState.Update, SceneRoot = scene, Progress = p, ProgressMessage = m })));
            m_LoadedScenes.Add(scene);
            Publish(new SceneLoaderEvent { State = SceneState.Loaded, SceneRoot = scene, Name = scene.Name });
        }

        IEnumerator UnloadScene(string name)
        {
            foreach (var scene in m_LoadedScenes.Where(s => s.Name == name).ToList())
            {
                Publish(new SceneLoaderEvent { State = SceneState.Unloading, SceneRoot = scene, Name = name });
                var loader = LoaderFor(scene);
                if (loader != null) yield return StartCoroutine(loader.Unload(scene, (p, m) => { }));
                m_LoadedScenes.Remove(scene);
                Publish(new SceneLoaderEvent { State = SceneState.Unloaded, SceneRoot = scene, Name = name });
            }
            if (SceneManager.IsLoaded(name)) SceneManager.UnloadSceneAsync(name);
        }
    }
}
