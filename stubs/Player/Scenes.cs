// The Player's scene table: the objects each scene the game loads holds, built in code in place of
// Unity's scene files. UI objects are placeholders, so a child or component the game looks up is
// made blank when missing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TaldeTecPlayer
{
    /// <summary>
    /// Builds in code, for each scene name the game loads, the objects that Unity would read from a
    /// scene file: Register maps three names to builder methods and also runs the prefab, payment
    /// and narration registrations. Startup and MainScene make placeholder UI objects, and
    /// MainScene adds a manager component only when the game's assembly holds a type of that name.
    /// Kernel finds its classes by reflection, putting each concrete, most-derived system loader,
    /// scene loader and service on an object of its own, with CommonLoader placed first among the
    /// loaders.
    /// </summary>
    public static class Scenes
    {
        static readonly Type[] GameTypes = typeof(TaldeTec.Startup).Assembly.GetTypes();

        public static void Register()
        {
            EngineHost.Scenes["Startup"] = Startup;
            EngineHost.Scenes["TaldeTecKernelScene"] = Kernel;
            EngineHost.Scenes["main"] = MainScene;
            Prefabs.Register();
            PayBridge.Register();
            NarrationHost.Register();
        }

        static GameObject Ui(string name, Transform parent, params Type[] components)
        {
            var go = new GameObject(name) { IsPlaceholder = true };
            if (parent != null) go.transform.SetParent(parent, false);
            foreach (var c in components) go.AddComponent(c);
            return go;
        }

        /// <summary>A type of the game by name, when its file is in the build.</summary>
        static Type GameType(string name)
        {
            return GameTypes.FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
        }

        /// <summary>Concrete classes deriving from the base that nothing else derives from.</summary>
        static IEnumerable<Type> Leaves(Type baseType)
        {
            var all = GameTypes.Where(t => baseType.IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition).ToList();
            return all.Where(t => !all.Any(o => o != t && o.BaseType == t)).OrderBy(t => t.Name);
        }

        /// <summary>The dialogs, mask and keyboard hint of the tip manager start hidden, as in the scene.</summary>
        static void HideTipManagerPopups(GameObject canvas)
        {
            var tip = canvas.GetComponent<FensaBex.Common.TipManager>();
            foreach (var popup in new[] { tip.newShowpop1, tip.newShowpop2, tip.newShowpop3 }) popup.gameObject.SetActive(false);
            tip.MaskGo.SetActive(false);
            tip.KeyBoard.SetActive(false);
            var check = canvas.GetComponent<FensaBex.TaldeTec.View.CheckNetwork>();
            if (check != null) check.NetErrorGui.gameObject.SetActive(false);
        }

        static void Startup()
        {
            new GameObject("Startup").AddComponent<TaldeTec.Startup>();
            var canvas = Ui("StartupCanvas", null, typeof(Canvas), typeof(FensaBex.Common.GameObjectRef), typeof(TaldeTec.StartupGui));
            Ui("Bg", canvas.transform, typeof(UnityEngine.UI.Image));
            Ui("Logo", canvas.transform, typeof(UnityEngine.UI.Image));
            var video = Ui("VideoPlayerGui", canvas.transform, typeof(FensaBex.Common.GameObjectRef), typeof(TaldeTec.VideoPlayerGui));
            Ui("PointVideoCanvas", video.transform).SetActive(false);
            var loading = Ui("LoadingGui", canvas.transform);
            loading.SetActive(false);
            Ui("Background", loading.transform, typeof(UnityEngine.UI.Image));
            Ui("Background2", loading.transform, typeof(UnityEngine.UI.Image));
            Ui("Left", loading.transform);
            Ui("ProgressNum", loading.transform, typeof(UnityEngine.UI.Text));
            loading.AddComponent<FensaBex.Common.GameObjectRef>();
            loading.AddComponent<TaldeTec.LoadingGui>();
        }

        static void Kernel()
        {
            var kernel = new GameObject("_Kernel");
            kernel.AddComponent<uFrame.Kernel.uFrameKernel>();
            var loaders = new GameObject("SystemLoaders");
            loaders.transform.SetParent(kernel.transform);
            foreach (var t in Leaves(typeof(uFrame.Kernel.SystemLoader)).OrderBy(t => t.Name == "CommonLoader" ? 0 : 1))
                new GameObject(t.Name, t).transform.SetParent(loaders.transform);
            var sceneLoaders = new GameObject("SceneLoaders");
            sceneLoaders.transform.SetParent(kernel.transform);
            foreach (var t in Leaves(typeof(uFrame.Kernel.ISceneLoader)).Where(t => typeof(Component).IsAssignableFrom(t)))
                new GameObject(t.Name, t).transform.SetParent(sceneLoaders.transform);
            var services = new GameObject("Services");
            services.transform.SetParent(kernel.transform);
            foreach (var t in Leaves(typeof(uFrame.Kernel.SystemServiceMonoBehavior)))
                new GameObject(t.Name, t).transform.SetParent(services.transform);
        }

        static void MainScene()
        {
            new GameObject("Main").AddComponent<TaldeTec.Main>();
            var canvas = Ui("Canvas", null, typeof(Canvas));
            foreach (var layer in new[] { "Main", "Normal", "Overlay", "PanelUpper" }) Ui(layer, canvas.transform);
            foreach (var name in new[] { "GuiManager", "CheckNetwork", "TipManager", "UIStarter", "MainCanvasHelper", "FilterHelp", "VuforiaInit" })
            {
                var t = GameType(name);
                if (t != null) canvas.AddComponent(t);
            }
            HideTipManagerPopups(canvas);
            var core = new GameObject("CoreMgr");
            core.AddComponent<FensaBex.Common.PerformanceManager>();
            core.AddComponent<FensaBex.Common.CoreMgr>();
            core.AddComponent<TaldeTec.CtrlContainers>();
            Ui("CameraHelper", null, typeof(FensaBex.Common.CameraHelper));
            // The AR explore puts its role models under this root of the scene.
            new GameObject("ExploreEventRoot");
        }
    }
}
