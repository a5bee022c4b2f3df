/*
 * Loads, caches, opens and closes screens by name and keeps a static back stack of screen names.
 * OpenAsync guards against reentry, pushes the name, reuses a cached screen or loads one into its
 * layer, then runs Init, SetArgs and Open. Close and ClosePop, the Android back path, take names
 * off the stack. OpenBack and CloseBack save and restore the open states of the Normal layer.
 * Release methods and the logout handler destroy screens and drop them from the cache.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using System.Collections;
using uFrame.Kernel;
using UniRx;
using TaldeTec;

namespace FensaBex.Common
{
 

    public class GuiManager : uFrameComponent
    {
        /// <summary>
        /// Filled in KernelLoaded from four child transforms. OpenAsync throws when a screen's
        /// BelongLayer has no entry, and its catch handles that.
        /// </summary>
        private readonly Dictionary<UILayer, Transform> belongLayerTransforms = new Dictionary<UILayer, Transform>();
        /// <summary>
        /// Keyed by screen name, which OpenAsync also sets as the GameObject name. Close,
        /// ReleaseGui and the release loops remove entries by gui.name, so the two must match.
        /// </summary>
        private readonly Dictionary<string, BaseGui> loadedGui = new Dictionary<string, BaseGui>();
        /// <summary>
        /// Names of screens currently inside OpenAsync.
        /// </summary>
        private readonly List<string> loadingdGui = new List<string>();

        /// <summary>
        /// Replaced on every OpenBack call; CloseBack replays whatever was last saved.
        /// </summary>
        private List<BackLoadedGui> backLoadedGui = new List<BackLoadedGui>();
        private readonly Dictionary<string, GameObject> uiPrefabs = new Dictionary<string, GameObject>();

        [uFrame.IOC.Inject]
        public ResourceService ResourceService;
        public static GuiManager Instance { get; private set; }

        /// <summary>
        /// Static, with the most recent push on top. Only ReleaseGui clears all of it.
        /// </summary>
        public static Stack GuiScren = new Stack();

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            // Instance stays null until the kernel has loaded.
            Instance = this;

            //主界面
            belongLayerTransforms.Add(UILayer.MainUI, transform.Find("Main"));
            belongLayerTransforms.Add(UILayer.BasicUI, transform.Find("Normal"));
            belongLayerTransforms.Add(UILayer.OverlayUI, transform.Find("Overlay"));

            belongLayerTransforms.Add(UILayer.PanelUpper, transform.Find("PanelUpper"));

            // Resolved explicitly, replacing any injected value.
            ResourceService = uFrame.Kernel.uFrameKernel.Container.Resolve<ResourceService>();

            // The subscription is disposed together with this component.
            this.OnEvent<LogoutEvent>().Subscribe(OnLogout).DisposeWith(this);

        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }


        /// <summary>
        /// 返回UI控制脚本组件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parent"></param>
        /// <param name="isFirstOrLastSibling"></param>
        /// <param name="isActive"></param>
        /// <returns></returns>
        public async Task<T> CreateUIGameObject<T>(Transform parent, bool isFirstOrLastSibling = true, bool isActive = true)
        {
            // The type name doubles as the prefab name, so CreateUIGameObject<LoginGui> loads the
            // prefab "LoginGui".
            string prefabName = typeof(T).Name;
            if (!uiPrefabs.ContainsKey(prefabName))
            {
                var prefab = await ResourceService.LoadPrefabAsync(prefabName);
                // Checked again after the await because a concurrent call for the same prefab may
                // have cached it meanwhile. A null load is not cached, and the method then returns
                // default(T).
                if (prefab != null && !uiPrefabs.ContainsKey(prefabName))
                {
                    uiPrefabs.Add(prefabName, prefab);
                }
            }

            if (uiPrefabs.ContainsKey(prefabName))
            {
                var go = UnityEngine.Object.Instantiate(uiPrefabs[prefabName]);
                go.transform.SetParent(parent, false);
                // True places the object first among its siblings, so it draws beneath them; false
                // places it last.
                if (isFirstOrLastSibling)
                {
                    go.transform.SetAsFirstSibling();
                }
                else
                {
                    go.transform.SetAsLastSibling();
                }
                go.SetActive(isActive);
                return go.GetComponent<T>();
            }
            return default(T);
        }


        public async Task<GameObject> CreateUIGameObject(string prefabName, Transform parent, bool isFirstOrLastSibling = true)
        {
            if (!uiPrefabs.ContainsKey(prefabName))
            {
                var prefab = await ResourceService.LoadPrefabAsync(prefabName);
                if (!uiPrefabs.ContainsKey(prefabName))
                {
                    uiPrefabs.Add(prefabName, prefab);
                }
            }

            var go = UnityEngine.Object.Instantiate(uiPrefabs[prefabName]);
            go.transform.SetParent(parent, false);
            if (isFirstOrLastSibling)
            {
                go.transform.SetAsFirstSibling();
            }
            else
            {
                go.transform.SetAsLastSibling();
            }
            return go;
        }


        /// <summary>
        /// 打开界面
        ///  1.加上场景的入栈
        ///  2.把创建的GUI加入到指定的层中
        /// </summary>
        /// <param name="guiName"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public async Task<BaseGui> OpenAsync(string guiName, params object[] args)
        {
            // A second call for a name that is still loading returns null at once and does not
            // wait for the first call.
            if (loadingdGui.Contains(guiName)) //是否在加载队列
            {
                return null;
            }

            loadingdGui.Add(guiName);

            try
            {
                //将当前界面入栈
                if (!GuiScren.Contains(guiName))
                {
                    GuiScren.Push(guiName);
                }

                if (loadedGui.ContainsKey(guiName))
                {
                    var gui = loadedGui[guiName];
                    // If the screen is already open, its args are not reapplied and Open does not
                    // run again.
                    if (!gui.IsOpened)
                    {
                        gui.SetArgsStart(args);
                        gui.SetArgs();
                        gui.Open();
                    }
                }
                else
                {
                    string output = "";
                    // Builds a log string only; for example, args ("x", 3) become "0:x,1:3,".
                    for (int i = 0; i < args.Length; i++)
                    {
                        if (i < args.Length)
                            output = output + i + ":" + args[i] + ",";
                        else
                            output = output + i + ":" + args[i].ToString();
                    }

                    Debugger.Log(string.Format("打开{0}界面,data={1}", guiName, output));

                    var go = await ResourceService.LoadGuiAsync(guiName);

                    go.name = guiName;
                    var gui = go.GetComponent<BaseGui>();

                    //保存UI脚本组件
                    loadedGui[guiName] = gui;

                    //把创建的GUI加入到指定的层中
                    go.transform.SetParent(belongLayerTransforms[gui.BelongLayer], false);

                    // Init must come first because Open uses InitTasks, which Init creates.
                    gui.Init();
                    gui.SetArgsStart(args);
                    gui.SetArgs();
                    gui.Open();
                }
            }
            catch (Exception e)
            {
                // On failure the name comes off the stack and the screen is closed if it was
                // cached. A screen that failed before being cached is not found by Close.
                Debug.LogErrorFormat("打开{0}界面错误：{1}", guiName, e);
                RemoveFromBackStack(guiName);
                Close(guiName);
            }

            // Reached after both success and failure, so the reentry guard is always released.
            if (loadingdGui.Contains(guiName))
            {
                loadingdGui.Remove(guiName);
            }
            // Null if the screen never reached the cache.
            return GetGui(guiName);
        }



        public async Task<T> OpenAsync<T>(params object[] args)
         where T : BaseGui
        {
            string guiName = typeof(T).Name;
            // A null result passes the cast; a cached screen of another type under this name
            // throws InvalidCastException.
            return (T)(object)await OpenAsync(guiName, args);
        }

        public void Open<T>(params object[] args)
where T : BaseGui
        {
            // Not awaited, so the caller continues before the screen has loaded.
            OpenAsync<T>(args);
        }

        public void OpenBack<T>(params object[] args)
            where T : BaseGui
        {
            // Saves every BaseGui child of the Normal layer together with its current IsOpened
            // before T opens.
            backLoadedGui = new List<BackLoadedGui>();

            Transform updateGui = transform.Find("Normal");
            for (int i = 0; i < updateGui.childCount; i++)
            {
                var basegui = updateGui.GetChild(i).GetComponent<BaseGui>();
                if (basegui == null)
                {
                    continue;
                }

                backLoadedGui.Add(new BackLoadedGui(basegui, basegui.IsOpened));
            }
            OpenAsync<T>(args);
        }

        public void CloseBack(string guiName)
        {
            var gui = GetGui(guiName);
            if (gui == null)
            {
                return;
            }

            CloseBack(gui);
        }

        /// <summary>
        /// 关闭界面并恢复之前记录的界面状态
        /// </summary>
        public void CloseBack(BaseGui gui)
        {
            // Restores the saved states: screens recorded as open get Open again even if they are
            // open now, and the rest get Close, which plays their hide tween.
            if (gui.IsOpened)
            {
                gui.Close();
            }

            //按记录的状态恢复backLoadedGui列表中的界面
            for(int i = 0; i < backLoadedGui.Count; i++)
            {
                if (backLoadedGui[i].isOpen)
                {
                    backLoadedGui[i].basegui.Open();
                }
                else
                {
                    backLoadedGui[i].basegui.Close();
                }
            }

        }

        public void Close(string guiName)
        {
            BaseGui gui = GetGui(guiName);
            if (gui == null)
                return;
            Close(gui);
        }


        public void Close(BaseGui gui)
        {
            // Takes this screen's own name off the stack, wherever it stands.
            if (GuiScren.Contains(gui.name))
            {
                RemoveFromBackStack(gui.name);
            }

            // OnDisappearStart runs before the close tween starts.
            gui.OnDisappearStart();
            gui.Close();
        }

        private static void RemoveFromBackStack(string guiName)
        {
            // Stack.ToArray lists the top first, so pushing from the end rebuilds the same order.
            // For example, top-to-bottom [C,B,A] without B becomes [C,A], and every copy of the
            // name is dropped.
            var names = GuiScren.ToArray();
            GuiScren.Clear();
            for (int i = names.Length - 1; i >= 0; i--)
            {
                if (!guiName.Equals(names[i]))
                {
                    GuiScren.Push(names[i]);
                }
            }
        }

        public void ClosePop(bool isReFresh = true)
        {
            Debug.Log("GuiManager ClosePopClosePopClosePopClosePopClosePop");
            if (GuiScren.Count <= 0)
                return;
            // Element 0 of ToArray is the top of the stack.
            string guiName = GuiScren.ToArray()[0].ToString();

            // Only these three names post the footer notification, and it is posted before the
            // IsBack check, so it goes out even when the top screen has IsBack false and nothing
            // is popped.
            var footerType = FooterPanelType.Main;
            if (guiName == "MainGui")
            {
                footerType = FooterPanelType.Main;
                CoreMgr.Instance.GetController<AssetDownLoadCtrl>("AssetDownLoadCtrl").PostNotification("OpenMainFooterPanel", footerType, isReFresh);
            }
            if (guiName == "SelfGuidedTourGui")
            {
                footerType = FooterPanelType.ScenicSpot;
                CoreMgr.Instance.GetController<AssetDownLoadCtrl>("AssetDownLoadCtrl").PostNotification("OpenMainFooterPanel", footerType, isReFresh);
            }
            if (guiName == "MineGui")
            {
                footerType = FooterPanelType.Mine;
                CoreMgr.Instance.GetController<AssetDownLoadCtrl>("AssetDownLoadCtrl").PostNotification("OpenMainFooterPanel", footerType, isReFresh);
            }

            // The stack is popped here, so Close finds the name gone. A name whose screen was
            // released (logout, release-all) is only popped.
            if (!loadedGui.ContainsKey(guiName) || loadedGui[guiName].IsBack)
            {
                GuiScren.Pop();
                Close(guiName);
            }
        }

        public void Refresh(string guiName)
        {
            BaseGui gui = GetGui(guiName);
            if (gui == null)
                return;
            Refresh(gui);
        }
        public void Refresh(BaseGui gui)
        {
            // Closed screens are skipped, so callers need not check IsOpened.
            if (gui.IsOpened)
            {
                gui.Refresh();
            }
        }

        public void RefreshOpenGui()
        {
            foreach (var keyValue in loadedGui)
            {
                var gui = keyValue.Value;
                if (gui.IsOpened)
                {
                    Refresh(gui);
                }
            }
        }

        public BaseGui GetGui(string guiName)
        {
            if (loadedGui.ContainsKey(guiName))
            {
                return loadedGui[guiName];
            }
            return null;
        }

        public void ReleaseGui(string guiName)
        {
            BaseGui gui = GetGui(guiName);
            if (gui == null)
                return;
            ReleaseGui(gui);
        }
        public void ReleaseGui(BaseGui gui)
        {
            if (gui != null)
            {
                // Clears the whole back stack, not just this screen's name.
                gui.Cleanup();
                GuiScren.Clear();
                loadedGui.Remove(gui.name);
                UnityEngine.Object.Destroy(gui.gameObject);
            }
        }

        public void ReleaseAllGui()
        {
            if (loadedGui == null)
            {
                return;
            }
            List<BaseGui> guis = new List<BaseGui>();
            // Copied first because removing from loadedGui inside the foreach would throw.
            foreach (var keyvalue in loadedGui)
            {
                var gui = keyvalue.Value;
                guis.Add(keyvalue.Value);
            }

         
            for(int i=guis.Count;i>0;i--)
            {
                var gui = guis[i - 1];
                loadedGui.Remove(gui.name);
                // Close starts the hide tween, and then Cleanup and Destroy run in the same call.
                gui.Close();
                gui.Cleanup();

                UnityEngine.Object.Destroy(gui.gameObject);
            }

            loadedGui.Clear();
        }

        public IEnumerable<BaseGui> GetAllLoadedGui()
        {
            // Returns a live view, so opening or releasing screens while iterating it throws.
            return loadedGui.Values;
        }

        public List<BackLoadedGui> GetBackLoadedGui()
        {
            return backLoadedGui;
        }

        //退出登录时
        private void OnLogout(LogoutEvent e)
        {
            // Screens with IsReleaseWhenLogout false stay cached, and their names stay on the back
            // stack.
            List<BaseGui> guis = new List<BaseGui>();
            foreach (var keyvalue in loadedGui)
            {
                if (keyvalue.Value.IsReleaseWhenLogout)
                {
                    guis.Add(keyvalue.Value);
                }
            }

            for (int i = guis.Count; i > 0; i--)
            {
                var gui = guis[i - 1];
                loadedGui.Remove(gui.name);
                gui.Close();
                gui.Cleanup();

                UnityEngine.Object.Destroy(gui.gameObject);
            }

            // Logout also clears all messages of MessageBrokerExtensions.Singer.
            MessageBrokerExtensions.ClearAllMessage(MessageBrokerExtensions.Singer);
        }

    }

}
