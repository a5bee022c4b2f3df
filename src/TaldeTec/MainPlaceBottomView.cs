/*
 * Drives the draggable bottom sheet that lists places on the main page. Init wires DragPanel state
 * callbacks to the list's up and down buttons and to the footer icon. It then creates the
 * PPlaceBottomViewGui inside the drag container, sizes it, and registers its two list panels with
 * the RelationshipScrollRect. ChoosePlaceType stores the type, opens the sheet at half height and
 * reloads the list. The up and down buttons and PublicPlaceHideEvent then move the sheet between
 * Hide, Half and FullScreen, and they ignore PlaceType.Find.
 */
using System;
using DG.Tweening;
using FensaBex.Common;
using uFrame.Kernel;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class MainPlaceBottomView : uFrameComponent
    {
        /// <summary>
        /// 列表对象
        /// </summary>
        public RelationshipScrollRect RelationshipScrollRect;

        /// <summary>
        /// 公开场所右下角图标面板
        /// </summary>
        public GameObject PublicPlaceFooterGo;

        /// <summary>
        /// Stays null until the await in Init completes, which is why the handlers below check it.
        /// </summary>
        private PPlaceBottomViewGui placeListView;

        /// <summary>
        /// Subtracted from the full-screen height so the list leaves room for the main footer menu.
        /// </summary>
        private float MainFooterHeihgt = 114f;// 主页底部菜单高度

        /// <summary>
        /// 当前选择的点位种类
        /// </summary>
        private PlaceType curPlaceType;

        /// <summary>
        /// 拖拽背景
        /// </summary>
        private DragPanel dragPanel;

        /// <summary>
        /// 初始化
        /// </summary>
        public async void Init()
        {
            dragPanel = GetComponent<DragPanel>();
            dragPanel.HideCallback = () =>
            {
                placeListView.SetDownBtnActive(false);
                placeListView.SetUpBtnActive(false);
            };

            dragPanel.HalfCallback = () =>
            {
                placeListView.SetDownBtnActive(false);
                placeListView.SetUpBtnActive(true);
                PublicPlaceFooterGo.SetActive(true);
            };
            dragPanel.FullCallback = () =>
            {
                placeListView.SetDownBtnActive(true);
                placeListView.SetUpBtnActive(false);
                PublicPlaceFooterGo.SetActive(true);
            };
            dragPanel.OnDragCallback = (roef) =>
            {
                placeListView.SetHeaderImageAlpha(roef);
            };

            //初始gui 物体在画布上  拖拽控件创建gui并改变父物体至容器中 
            placeListView = await GuiManager.Instance.CreateUIGameObject<PPlaceBottomViewGui>(dragPanel.QuickDrag.transform);
            if (placeListView != null)
            {
                // The width is fixed at 750, and the height is the full-screen height minus the
                // footer; for example, 1200 − 114 = 1086.
                placeListView.GetComponent<RectTransform>().sizeDelta =
                    new Vector2(750f, dragPanel.FullScreenStateHightOther - MainFooterHeihgt);

                //设置 容器
                RelationshipScrollRect.AddPanelContent("Rule", placeListView.RuleContent);
                // The names "Rule" and "HadRule" must match the PanelName values carried by
                // ResetDragNestContentEvent, both here and in PPlaceBottomViewGui.SetRuleAsync.
                RelationshipScrollRect.AddPanelContent("HadRule", placeListView.HadRuleContent);

                RelationshipScrollRect.ParentHeight = dragPanel.FullScreenStateHightOther;// 设置父物体的高度
                // Starts with the "Rule" panel active; SetRuleAsync switches panels later.
                Publish(new ResetDragNestContentEvent { PanelName = "Rule" });

                EventTriggerListener.Get(placeListView.downClickBtn).OnClick += PlaceListDown_OnClick;
                EventTriggerListener.Get(placeListView.upClickBtn).OnClick += PlaceListUp_OnClick;
            }
            // The footer icon hides itself and reopens the sheet at half height with the stored
            // type; HalfCallback and FullCallback show the icon again.
            EventTriggerListener.Get(PublicPlaceFooterGo).OnClick += (GameObject o) =>
            {
                PublicPlaceFooterGo.SetActive(false);
                ChoosePlaceType(curPlaceType);
            };

            // 监听 任意页面点击 excel地图点位切换页面  关闭底部列表显示
            this.OnEvent<PublicPlaceHideEvent>().Subscribe(ClosePPlaceBottomList).DisposeWith(this);
        }

        /// <summary>
        /// 任意页面切换界面
        /// </summary>
        /// <param name="p"></param>
        private void ClosePPlaceBottomList(PublicPlaceHideEvent p)
        {
            // An already hidden sheet needs nothing. Otherwise the sheet is hidden only when a
            // type other than Find is chosen and the list exists.
            if (dragPanel.CurrentStatus == MainpageFunctionPanelStatus.Hide) return;
            switch (curPlaceType)
            {
                case PlaceType.Find:
                    break;
                default:
                    if (placeListView == null) return;
                    dragPanel.MoveTo(MainpageFunctionPanelStatus.Hide);
                    break;
            }
        }

        /// <summary>
        /// 隐藏列表
        /// </summary>
        public void Hide()
        {
            // Uses a null-conditional because the list may not exist yet; dragPanel is set only in
            // Init, so Init must run first.
            placeListView?.SetDownBtnActive(false);
            dragPanel.MoveTo(MainpageFunctionPanelStatus.Hide);
        }

        /// <summary>
        /// 清理数据
        /// </summary>
        public void Cleanup()
        {
            dragPanel.CleanUp();
        }

        /// <summary>
        /// 选择点位类型
        /// </summary>
        /// <param name="placeType"></param>
        public void ChoosePlaceType(PlaceType placeType, System.Action callback = null)
        {
            // Moving to Half fires HalfCallback, which shows the up button, and the down button is
            // then hidden again. The callback runs right after SetRuleAsync starts its load, not
            // after the data arrives.
            curPlaceType = placeType;
            dragPanel.MoveTo(MainpageFunctionPanelStatus.Half);
            if (placeListView != null)
            {
                placeListView.SetDownBtnActive(false);
                placeListView.SetRuleAsync(placeType);
            }
            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// 列表down按钮事件
        /// </summary>
        /// <param name="obj"></param>
        private void PlaceListDown_OnClick(GameObject obj)
        {
            // With PlaceType.Find (the default) nothing has been chosen, so the button does nothing.
            switch (curPlaceType)
            {
                case PlaceType.Find:
                    break;
                default:
                    if (placeListView == null) return;
                    // The down button is shown only by FullCallback, so this returns the sheet
                    // from full screen to half height.
                    dragPanel.MoveTo(MainpageFunctionPanelStatus.Half);
                    break;
            }
        }

        /// <summary>
        /// 列表up按钮事件
        /// </summary>
        /// <param name="obj"></param>
        private void PlaceListUp_OnClick(GameObject obj)
        {
            switch (curPlaceType)
            {
                case PlaceType.Find:
                    break;
                default:
                    if (placeListView == null) return;
                    // The up button is shown only by HalfCallback, so this expands the sheet to
                    // full screen.
                    dragPanel.MoveTo(MainpageFunctionPanelStatus.FullScreen);
                    break;
            }
        }
    }
}
