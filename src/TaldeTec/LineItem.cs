/*
 * Shows one saved travel route in a list row and reacts to its buttons. SetData stores the route
 * record and fills the texts, and every click handler wired in Awake reads that record, so SetData
 * has to run before the row is clicked. The open button moves to wharf selection, asking first
 * when a different route is already chosen. The close button cancels the route after a confirm
 * popup and publishes events so the map and auto voice catch up.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class LineItem : uFrameComponent, IPointerClickHandler
    {
        /// <summary>
        /// Resolved from the kernel container in Awake and used only by the close handler to cancel
        /// the current route.
        /// </summary>
        private LineService lineService;

        [SerializeField]
        private Text routeNameText;

        [SerializeField]
        private Text processText;

        [SerializeField]
        private Text introText;

        [SerializeField]
        private Text placeCountText;

        [SerializeField]
        private Text timeText;

        [SerializeField]
        private GameObject openBtnGo;

        [SerializeField]
        private GameObject closeBtnGo;

        [SerializeField]
        private GameObject detailBtnGo;

        /// <summary>
        /// Set by SetData; the button handlers and OnPointerClick dereference it, so a row clicked
        /// before SetData would fail.
        /// </summary>
        private MyLineDto myLineDto;

        private void Awake()
        {
            lineService = uFrame.Kernel.uFrameKernel.Container.Resolve<LineService>();
            // Open handler: both ids are nullable on the record and are passed to ChooseWharfGui
            // together with user_line_id.
            EventTriggerListener.Get(openBtnGo).OnClick += delegate(GameObject obj)
            {
                AudioManager.Instance.PlayAudio(AudioClips.click.ToString(), false);//点击音频
                // A missing package or item id is sent as 0 rather than null.
                int packageId = myLineDto.travel_package_id.HasValue ? myLineDto.travel_package_id.Value : 0;
                int itemId = myLineDto.user_package_item_id.HasValue ? myLineDto.user_package_item_id.Value : 0;

                //如果已经有其他开启的行程要提示是否切换
                if (SettingService.Instance.ChooseUserLineId != 0 && SettingService.Instance.ChooseUserLineId != myLineDto.user_line_id)
                {
                    // The wharf screen opens only after the user confirms, and the return below
                    // keeps it from also opening right away.
                    TipManager.Instance.ShowNewPop1("是否切换行程", GeneralText.PopTitle1, "切换", "取消", () =>
                    {
                        GuiManager.Instance.Open<ChooseWharfGui>(myLineDto.user_line_id, packageId, itemId);
                    });
                    return;
                }

                GuiManager.Instance.Open<ChooseWharfGui>(myLineDto.user_line_id, packageId, itemId);
            };
            // Close handler: nothing changes until the user confirms in the popup.
            EventTriggerListener.Get(closeBtnGo).OnClick += delegate(GameObject obj)
            {
                AudioManager.Instance.PlayAudio(AudioClips.click.ToString(), false);//点击音频
                TipManager.Instance.ShowNewPop1
                    ("是否关闭当前行程", GeneralText.PopTitle1, "关闭", "取消", delegate
                    {
                        lineService.CancleLine();
                        // Only the local record is updated after CancleLine, so the buttons flip
                        // without reloading the list.
                        myLineDto.isChoose = false;
                        openBtnGo.SetActive(!myLineDto.isChoose);
                        closeBtnGo.SetActive(myLineDto.isChoose);
                        // Turns auto voice off, refreshes map points, closes the route station
                        // notice and stops any voice audio, in that order.
                        this.Publish<ChangeAutoVoiceEvent>(new ChangeAutoVoiceEvent()
                        {
                            isOn = false
                        });
                        this.Publish<RreshMapPointInfoEvent_Receive>(new RreshMapPointInfoEvent_Receive());
                        CoreMgr.Instance.GetController<RouteStationCtrl>("RouteStationCtrl").PostNotification("closeRouteStationNotice");
                        CoreMgr.Instance.GetController<AutoVoiceCtrl>("AutoVoiceCtrl").ExecuteCommand("Voice_StopPlayAudio");
                    });
            };
            // The theme page is opened with the record's id, not with user_line_id as the other
            // handlers use.
            EventTriggerListener.Get(detailBtnGo).OnClick += delegate(GameObject obj)
            {
                AudioManager.Instance.PlayAudio(AudioClips.click.ToString(), false);//点击音频
                //点击详情打开主题首页
                GuiManager.Instance.Open<ThemeGui>(myLineDto.id);
            };
        }

        public void SetData(MyLineDto data)
        {
            myLineDto = data;

            openBtnGo.SetActive(!myLineDto.isChoose);
            closeBtnGo.SetActive(myLineDto.isChoose);
            introText.text = myLineDto.title;
            timeText.text = myLineDto.playtime;
            routeNameText.text = myLineDto.name;
            placeCountText.text = myLineDto.site_num.ToString();
            // Shows visited stations over the total, for example user_site_num 3 and site_num 8
            // give "3/8".
            processText.text = string.Format("{0}/{1}", myLineDto.user_site_num, myLineDto.site_num);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // A tap on the row body does something only for the chosen route, opening its detail
            // without refreshing the toggle.
            if (myLineDto.isChoose)
            {
                //当线路item开启时点击进入行程详情
                this.Publish<OpenLineDetailEvent>(new OpenLineDetailEvent()
                {
                    UserLineId = myLineDto.user_line_id,
                    RefreshToggle = false
                });
            }
        }
    }
}
