/*
 * Lets the user pick a departure wharf for a package's line and then switches their line to it.
 * SetArgs must run before OnInitDataStart, because it supplies the user line, package and package
 * item ids. OnInitDataStart loads the departures: with one departure it tries to switch the line
 * at once, and otherwise it fills a toggle list whose selection sets chooseWharfId and lastChoose.
 * The confirm button switches the line and may offer membership activation to non-Gold users.
 * ChooseCallback then resets travel state, publishes refresh events and closes related windows
 * along with this one.
 */
using System;
using UnityEngine;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine.UI;
using uFrame.Kernel;
using UniRx;

namespace TaldeTec
{
    public class ChooseWharfGui : BaseGui
    {
        /// <summary>
        /// List of departure toggles. Reset clears it at the start of each OnInitDataStart, and it
        /// is filled only when more than one departure comes back.
        /// </summary>
        [SerializeField] private ItemList routeList;

        private int dataCount;

        /// <summary>
        /// Toggle that last raised OnAction. Confirm accepts the selection only while this toggle
        /// is on, so turning the chosen toggle off again leaves chooseWharfId set but blocks
        /// confirmation.
        /// </summary>
        private Toggle lastChoose;

        private LineService lineService;
        private UserService userService;

        private SelfGuideTourService selfGuideTourService;

        /// <summary>
        /// Layout root that is rebuilt at the end of OnInitDataStart so its size takes in the newly
        /// added list items.
        /// </summary>
        private RectTransform viewRectTransform;

        public override void Init()
        {
            base.Init();
            lineService = uFrameKernel.Container.Resolve<LineService>();
            userService = uFrameKernel.Container.Resolve<UserService>();
            selfGuideTourService = uFrameKernel.Container.Resolve<SelfGuideTourService>();
            GameObjectRef gfRef = GetComponent<GameObjectRef>();
            viewRectTransform = gfRef["View"].transform.rectTransform();
            // The close button and the background both close the window without switching the
            // line.
            EventTriggerListener.Get(gfRef["CloseBtn"]).OnClick += (GameObject o) => { GuiManager.Instance.Close(this); };
            EventTriggerListener.Get(gfRef["Bg"]).OnClick += (GameObject o) => { GuiManager.Instance.Close(this); };
            // Confirm needs an active selection, then switches the user line to chooseWharfId. On
            // success, non-Gold users are asked whether to activate membership benefits and Gold
            // users go straight to ChooseCallback; a failed switch only shows a toast.
            EventTriggerListener.Get(gfRef["GetBtn"]).OnClick += async (GameObject o) =>
            {
                if (lastChoose == null || !lastChoose.isOn)
                {
                    TipManager.Instance.Toast("请选择您登岛的码头");
                    return;
                }

                if (await lineService.CutOverLine(userLineId, chooseWharfId))
                {
                    if (UserService.Instance.PayCode != PayCode.Gold)
                    {
                        // Confirm fetches an activation code for the package item and redeems it,
                        // while cancel calls ChooseCallback directly. After confirm,
                        // ChooseCallback runs only when a code came back, whether or not the
                        // redemption succeeded.
                        TipManager.Instance.ShowNewPop3("是否使用会员权益激活？", "温馨提示", "", "确认", "取消", async () =>
                        {
                            var result = await selfGuideTourService.GetAnActivationCode(userPackageItemId);
                            if (result != null)
                            {
                                var redeemResult = await userService.ActivateGoodsByCode(result.code);
                                // A vip_status of 2 is the only value treated as a successful
                                // activation.
                                if (redeemResult != null && redeemResult.vip_status != null && redeemResult.vip_status == 2)
                                {
                                    TipManager.Instance.Toast("已成功激活服务");
                                    userService.PayCode = PayCode.Gold;
                                    this.Publish(new MaxLiteLockEvent());
                                    CoreMgr.Instance.PostNotification("refreshMineAward");
                                    // HasCode is always false here because PayCode was set to Gold
                                    // just above.
                                    this.Publish(new RefreshGuideTourRecordCodeStatusEvent
                                    {
                                        UserPackageItemId = userPackageItemId,
                                        HasCode = userService.PayCode != PayCode.Gold
                                    });
                                }
                                else
                                {
                                    TipManager.Instance.Toast("无法激活");
                                }

                                ChooseCallback();
                            }
                        }, () => { ChooseCallback(); }, "555555");
                    }
                    else
                    {
                        ChooseCallback();
                    }
                }
                else
                {
                    TipManager.Instance.Toast("设置失败");
                }
            };
        }

        /// <summary>
        /// These come from args in SetArgs, except chooseWharfId, which the route toggles set; it
        /// stays 0 until a toggle is turned on.
        /// </summary>
        private int userLineId;
        private int packageId;
        private int chooseWharfId;
        private int userPackageItemId;

        /// <summary>
        /// args must hold three boxed ints in the order user line id, package id, package item id;
        /// any other boxed type makes the casts throw InvalidCastException.
        /// </summary>
        public override void SetArgs()
        {
            base.SetArgs();
            userLineId = (int) args[0];
            packageId = (int) args[1];
            userPackageItemId = (int) args[2];
        }

        /// <summary>
        /// This is async void, so callers cannot await it; base.OnInitDataStart runs only after the
        /// departures have loaded.
        /// </summary>
        public override async void OnInitDataStart()
        {
            routeList.Reset();
            var departures = await lineService.GetLines(packageId);
            
            if (departures != null)
            {
                // A single departure is applied without showing the list. On a successful switch
                // the window ends its data phase, runs ChooseCallback and returns before
                // base.OnInitDataStart; if the switch fails, execution reaches the base call with
                // an empty list.
                if (departures.Count == 1)
                {
                    if (await lineService.CutOverLine(userLineId, departures[0].id))
                    {
                        OnInitDataEnd();
                        ChooseCallback();
                        return;
                    }
                }
                else
                {
                    for (var index = 0; index < departures.Count; index++)
                    {
                        routeList.Refresh(index,departures[index],(r,o)=>
                        {
                            var routeItemView = o.GetComponent<SelfGuideRouteItemView>();
                            routeItemView.RouteId = r.id;
                            routeItemView.RouteNameText.text = r.name;
                            // Keeps one toggle selected. A repeat event from the current toggle is
                            // ignored, a new toggle turns the previous one off, chooseWharfId
                            // changes only when the new toggle is on, and lastChoose always moves
                            // to the new toggle.
                            routeItemView.OnAction = (toggle, isOn) =>
                            {
                                if (toggle == lastChoose)
                                {
                                    return;
                                }
                                if (lastChoose != null)
                                {
                                    lastChoose.isOn = false;
                                }
                                if (isOn)
                                {
                                    chooseWharfId = r.id;
                                }
                                lastChoose = toggle;
                            };
                        },true);
                    }
                }
            }
            
            base.OnInitDataStart();
            LayoutRebuilder.ForceRebuildLayoutImmediate(viewRectTransform);
        }

        /// <summary>
        /// Runs after the line has changed. It resets travel info on RouteStationCtrl with the
        /// current nearby-center type, then publishes events for the main footer, map points, the
        /// self-guide confirm view, auto voice and the line detail of userLineId. Last it closes
        /// windows and stops audio.
        /// </summary>
        private void ChooseCallback()
        {
            CoreMgr.Instance.GetController<RouteStationCtrl>("RouteStationCtrl").ExecuteCommand(
                "resetTravelInfoWhenChangeLine", MapService.Instance.NearByCenterType);
            this.Publish(new OpenMainFooterPanelEvent()
            {
                PanelType = FooterPanelType.Main
            });
            this.Publish(new RreshMapPointInfoEvent_Receive());
            this.Publish(new CloseSelfGuideSureViewEvent());
            this.Publish(new ChangeAutoVoiceEvent
            {
                isOn = true
            });

            this.Publish(new OpenLineDetailEvent
            {
                UserLineId = userLineId,
                RefreshToggle = true
            });

            // Closes by name the package and order windows that may still be open, then this
            // window, before the audio stop command is sent.
            GuiManager.Instance.Close("PackageStatusGui");
            GuiManager.Instance.Close("ReceivePackageGui");
            GuiManager.Instance.Close("PackageApplyBackGui");
            GuiManager.Instance.Close("SelfGuideTourGui");
            GuiManager.Instance.Close("SelfGuideDetailGui");
            GuiManager.Instance.Close("PlaceOrderGui");
            GuiManager.Instance.Close("SelfGuideOrderGui");
            GuiManager.Instance.Close("SelfGuidePackageGui");
            GuiManager.Instance.Close("SelfGuidePackageNextGui");

            GuiManager.Instance.Close(this);

            CoreMgr.Instance.GetController<AutoVoiceCtrl>("AutoVoiceCtrl")
                .ExecuteCommand("Voice_StopPlayAudio");
        }
    }
}
