/*
 * Runs the bottom tab bar: each ToggleButton in _footerBtns selects one FooterPanelType, and
 * curChooseBtn remembers the selected one. Clicks, OpenMainFooterPanelEvent and the
 * AssetDownLoadCtrl "OpenMainFooterPanel" observer all lead to OpenPanel. OpenPanel checks
 * lite-lock and visitor gates, deselects the old button, builds the panel on first use and caches
 * it in btn.Panel, then selects the new button. CloseMainFooterPanelEvent hands the selection back
 * to the Main button. KernelLoaded builds the UI, then opens the ScenicSpot tab.
 */
using System.Collections.Generic;
using FensaBex.Common;
using UnityEngine;
using uFrame.Kernel;
using UniRx;
using FensaBex.UFrameComponent;

namespace TaldeTec {
    public class MainFooter : uFrameComponent {
        [SerializeField] ToggleButton[] _footerBtns;
        readonly Dictionary<FooterPanelType, string> panelTitles = new Dictionary<FooterPanelType, string> {
            { FooterPanelType.Backpack, "背包" },
            { FooterPanelType.ScenicSpot, "自助游" },
            { FooterPanelType.Shop, "商店" },
            { FooterPanelType.Mine, "我的" }
        };
        GameObject mainBtnLock;
        ToggleButton curChooseBtn;
        GameObject panelBg;
        ToggleButton maiViewBtn;
        RectTransform btns;
        AssetDownLoadCtrl assetDownLoadCtrl;

        public void InitUI() {
            GameObjectRef refs = GetComponent<GameObjectRef>();
            panelBg = refs["PanelBg"];
            mainBtnLock = refs["MainBtnLock"];
            btns = refs["Btns"].GetComponent<RectTransform>();
            // The bar height is 120 plus the bottom safe-area margin; for example, a margin of 34
            // gives a height of 154.
            btns.sizeDelta = new Vector2(0, 120f + SafeAreaPanel.BottomLineMagin);
            foreach (var footer in _footerBtns) {
                EventTriggerListener.Get(footer.gameObject).OnClick += PanelBtn_Onclick;
            }
            // The close-event handler below writes maiViewBtn.IsOn, so this relies on a Main
            // button being present in _footerBtns; GetFooters returns null otherwise.
            maiViewBtn = GetFooters(FooterPanelType.Main);
            this.OnEvent<OpenMainFooterPanelEvent>().Subscribe(p => {
                OpenPanelByType(p.PanelType);
            }).DisposeWith(this);
            this.OnEvent<CloseMainFooterPanelEvent>().Subscribe(p => {
                if (curChooseBtn != null) {
                    curChooseBtn.IsOn = false;
                }
                // A zero scale hides the panel background without deactivating it; OpenPanel
                // scales it back to one for non-Main tabs.
                panelBg.transform.localScale = Vector3.zero;
                maiViewBtn.IsOn = true;
                curChooseBtn = maiViewBtn;
            }).DisposeWith(this);
            this.OnEvent<MaxLiteLockEvent>().Subscribe(p => {
                mainBtnLock.SetActive(UserService.Instance.IsLiteLock(true));
            }).DisposeWith(this);
            // At startup the lock shows only when a token exists; later MaxLiteLockEvent updates
            // it without checking the token.
            mainBtnLock.SetActive(!string.IsNullOrEmpty(UserService.Instance.Token) && UserService.Instance.IsLiteLock(false));
            // Paired with RemoveObserver in OnDestroy so the controller doesn't keep calling a
            // destroyed footer.
            CoreMgr.Instance.GetController<AssetDownLoadCtrl>("AssetDownLoadCtrl").AddObserver("OpenMainFooterPanel", OpenMainFooter);
        }

        protected override void OnDestroy() {
            base.OnDestroy();
            CoreMgr.Instance.GetController<AssetDownLoadCtrl>("AssetDownLoadCtrl").RemoveObserver("OpenMainFooterPanel", OpenMainFooter);
        }

        /// <summary>
        /// args[0] must be a FooterPanelType, and an optional bool in args[1] means focus. Without
        /// focus, asking for the tab already selected does nothing. With focus, OpenPanel runs
        /// again even for the current tab. A type with no button is ignored.
        /// </summary>
        protected void OpenMainFooter(params object[] args) {
            FooterPanelType pt = (FooterPanelType)args[0];
            bool focus = false;
            if (args.Length > 1) {
                focus = (bool)args[1];
            }
            for (int i = 0; i < _footerBtns.Length; i++) {
                if (_footerBtns[i].Type == pt) {
                    GameObject obj = _footerBtns[i].gameObject;
                    if (!focus && curChooseBtn != null && curChooseBtn.gameObject == obj) {
                        return;
                    }
                    OpenPanel(obj.GetComponent<ToggleButton>());
                    return;
                }
            }
        }

        public override void KernelLoaded() {
            base.KernelLoaded();
            InitUI();
            // Assigned after InitUI, and OpenPanel needs it for the Main tab's DownloadArea
            // command.
            assetDownLoadCtrl = CoreMgr.Instance.GetController<AssetDownLoadCtrl>("AssetDownLoadCtrl");
            VisitorService.Instance.IsVisitor(false);
            OpenPanelByType(FooterPanelType.ScenicSpot);
        }

        /// <summary>
        /// Goes through PanelBtn_Onclick, so opening the tab that is already selected is a no-op.
        /// </summary>
        void OpenPanelByType(FooterPanelType p) {
            for (int i = 0; i < _footerBtns.Length; i++) {
                if (_footerBtns[i].Type == p) {
                    PanelBtn_Onclick(_footerBtns[i].gameObject);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the first button with the given type, or null if none matches.
        /// </summary>
        ToggleButton GetFooters(FooterPanelType FooterPanelType) {
            foreach (var f in _footerBtns) {
                if (f.Type == FooterPanelType) {
                    return f;
                }
            }
            return null;
        }

        void PanelBtn_Onclick(GameObject obj) {
            if (curChooseBtn != null && curChooseBtn.gameObject == obj) {
                return;
            }
            OpenPanel(obj.GetComponent<ToggleButton>());
        }

        void RouteList_OnClick(GameObject obj) {
            if (curChooseBtn != null) {
                curChooseBtn.IsOn = false;
            }
            curChooseBtn = null;
        }

        /// <summary>
        /// Main is refused for a lite-locked user with a token, and tabs other than Main and
        /// ScenicSpot are refused for visitors. In both cases the current selection is kept. This
        /// method is async void, so curChooseBtn and IsOn change only after the panel load awaits
        /// finish.
        /// </summary>
        async void OpenPanel(ToggleButton btn) {
            if (btn.Type == FooterPanelType.Main) {
                if (!string.IsNullOrEmpty(UserService.Instance.Token) && UserService.Instance.IsLiteLock(true)) {
                    return;
                }
            } else {
                if (btn.Type != FooterPanelType.ScenicSpot) {
                    if (VisitorService.Instance.IsVisitor(true)) {
                        return;
                    }
                }
            }
            // The old button is deselected before any await, so the bar can briefly show no
            // selection while a new panel loads.
            if (curChooseBtn != null) {
                curChooseBtn.IsOn = false;
            }
            // Panels are created once and reused. Main and Backpack create no GUI, so their Panel
            // stays null and Main sends DownloadArea again on every open.
            if (btn.Panel == null) {
                BaseGui gui = null;
                Transform parent = btn.PanelParent;
                switch (btn.Type) {
                    case FooterPanelType.ScenicSpot:
                        gui = await GuiManager.Instance.OpenAsync<SelfGuidedTourGui>();
                        break;
                    case FooterPanelType.Shop:
                        gui = await GuiManager.Instance.OpenAsync<CollectExchangeGui>();
                        break;
                    case FooterPanelType.Mine:
                        //打开用户设置界面
                        gui = await GuiManager.Instance.OpenAsync<MineGui>();
                        break;
                    case FooterPanelType.Main:
                        assetDownLoadCtrl.ExecuteCommand("DownloadArea", null);
                        break;
                    case FooterPanelType.Backpack:
                        break;
                }
                // The new GUI is moved under the button's PanelParent at local origin, so it
                // renders inside the footer's panel area.
                if (gui) {
                    gui.transform.SetParent(parent);
                    gui.transform.localPosition = Vector3.zero;
                }
                btn.Panel = gui;
            }
            if (btn.Type == FooterPanelType.Main) {
                panelBg.transform.localScale = Vector3.zero;
            } else {
                panelBg.transform.localScale = Vector3.one;
                if (btn.Type == FooterPanelType.ScenicSpot) {
                    // ScenicSpot panels are always SelfGuidedTourGui, because only that case
                    // creates them. Their back action publishes CloseMainFooterPanelEvent, which
                    // returns the bar to the Main tab.
                    SelfGuidedTourGui gui = (SelfGuidedTourGui)btn.Panel;
                    // 设置返回回调
                    if (gui != null) {
                        gui.BackAction = () => {
                            this.Publish(new CloseMainFooterPanelEvent());
                        };
                    }
                }
            }
            this.Publish(new PublicPlaceHideEvent());
            btn.IsOn = true;
            curChooseBtn = btn;
        }
    }
}
