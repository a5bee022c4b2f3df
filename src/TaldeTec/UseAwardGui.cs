/*
 * Shows one award from an OneAwardViewModel passed in args[0]. OnInitDataStart fetches its coupon
 * once per opening and fills the texts and buttons. Send works in two steps: the first tap slides
 * in a confirm view, and the second redeems the award. The location button closes the award pages
 * and publishes map events that focus the coupon's place. Closing through Close(GameObject) resets
 * the load flag so the next opening fetches again.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using DG.Tweening;
using UniRx;
using uFrame.Kernel;
using uFrame.IOC;

namespace TaldeTec
{
    public class UseAwardGui:BaseGui
    {
        private Text nameText;
        private Text codeText;
        private Text hintText;
        private Text noticeText;
        private Text addressText;
        private Text effectiveTimeText;
        private Text availableTimeText;

        private RectTransform mainView;
        private RectTransform sureView;
        private AwardService awardService;
        private PublicPlaceService publicPlaceService;

        private GameObject sendGo;
        private GameObject usedGo;
        private GameObject notice01Go;

        private OneAwardViewModel viewModel;
        /// <summary>
        /// Comes from the coupon. A value of 0 means no place, so the explain button is shown
        /// instead of the location button.
        /// </summary>
        private int placeId;
        private PublicPlaceType placeType;
        private GameObject locationGo;

        private TextPanel explainView;
        private GameObject explainBtnGo;
        private string explain;
        public override void Init()
        {
            base.Init();
            awardService = uFrameKernel.Container.Resolve<AwardService>();
            publicPlaceService = uFrameKernel.Container.Resolve<PublicPlaceService>();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            nameText = refs["Name"].GetComponent<Text>();
            codeText = refs["Code"].GetComponent<Text>();
            hintText = refs["Hint"].GetComponent<Text>();
            noticeText = refs["Notice"].GetComponent<Text>();
            addressText = refs["Address"].GetComponent<Text>();
            explainView=refs["ExplainView"].GetComponent<TextPanel>();
            effectiveTimeText = refs["EffectiveTime"].GetComponent<Text>();
            availableTimeText = refs["AvailableTime"].GetComponent<Text>();
            mainView = refs["View"].transform.rectTransform();
            sureView = refs["SureView"].transform.rectTransform();
            sendGo = refs["SendBtn01"];
            usedGo = refs["Used"];
            notice01Go= refs["Notice01"];
            EventTriggerListener.Get(refs["CancleBtn"]).OnClick += Close;
            EventTriggerListener.Get(refs["CloseBtn01"]).OnClick += Close;
            EventTriggerListener.Get(refs["CloseBtn02"]).OnClick += Close;
            EventTriggerListener.Get(sendGo).OnClick += Send;
            EventTriggerListener.Get(refs["SendBtn02"]).OnClick += Send;

            locationGo = refs["Location"];
            explainBtnGo=refs["ExplainBtn"];
            EventTriggerListener.Get(explainBtnGo).OnClick+=(o)=>{
                explainView.Open(explain);
            };

            EventTriggerListener.Get(locationGo).OnClick += (o) => 
            {
                // Returns without doing anything while IsLiteLock reports true.
                if (UserService.Instance.IsLiteLock()) return;
                Close(null);
                GuiManager.Instance.Close("AllAwardGui");
                // Converts the public place type into the map's PlaceType, which picks the top
                // panel and the POI kind below.
                var type = PlaceService.PublicPlaceTypeToPlaceType[placeType];
                Publish(new OpenMainFooterPanelEvent{PanelType = FooterPanelType.Main});
                Publish(new SwitchTopEvent{topPlane = (int) type});
                Publish(new ScaleMapToAMinEvent());
                Publish(new RefreshMainHeaderPlaceTypeEvent { PlaceType = type });
                // The same placeId is sent either as a Place or as a PublicPlace POI, depending on
                // the converted type.
                if (type == PlaceType.Place)
                {
                    Publish(new ClickPoiEvent { ItemType = ClickPoiType.Place, ItemId = placeId });
                }
                else
                {
                    Publish(new ClickPoiEvent { ItemType = ClickPoiType.PublicPlace, ItemId = placeId });
                }
            };
        }

        public override void SetArgs()
        {
            base.SetArgs();
            viewModel = (OneAwardViewModel)args[0];
        }
        /// <summary>
        /// Set after the first load so repeated OnInitDataStart calls skip the fetch. It is reset
        /// only in Close(GameObject).
        /// </summary>
        bool isLoad;
        public override async void OnInitDataStart()
        {
            if(isLoad){
                base.OnInitDataStart();
                return;
            }
            isLoad=true;
            var coupon = await awardService.GetCoupon(viewModel.ItemId);
            locationGo.SetActive(coupon != null);

            if (coupon != null)
            {
                placeId = coupon.public_place_id;
                placeType = await publicPlaceService.GetPublicPlaceTypeByPlaceId(placeId);
                locationGo.SetActive(placeId != 0);
                explainBtnGo.SetActive(placeId==0);
                explain=coupon.desc;
                codeText.text=viewModel.Code;
                nameText.text=viewModel.ItemName;
                noticeText.text=coupon.notice;
                addressText.text=coupon.redeem_address;
                availableTimeText.text=coupon.available_time;
                hintText.text=string.Format("请在现场工作人员的配合下使用<color=#FFBA27>{0}</color>，<color=#555555><b>自行兑奖无效</b></color>，兑奖后该奖励将立即失效！", viewModel.ItemName);
                // Scaling to zero hides a button. Exactly one of Send or Used shows, depending on
                // IsUse.
                sendGo.transform.localScale = viewModel.IsUse ? Vector3.zero : Vector3.one;
                usedGo.transform.localScale = !viewModel.IsUse ? Vector3.zero : Vector3.one;
                effectiveTimeText.text=string.Format("限{0}前兑换", viewModel.EndTime.ToString("yyyy.MM.dd"));
            }
            base.OnInitDataStart();
        }

        /// <summary>
        /// Snaps both views back to their starting positions with zero duration: main at x 0 and
        /// confirm at x 1000.
        /// </summary>
        public override void OnDisappearStart()
        {
            base.OnDisappearStart();
            if (mainView != null)
                mainView.DOLocalMoveX(0, 0);

            if (sureView != null) 
                sureView.DOLocalMoveX(1000, 0);
        }

        void Close(GameObject obj)
        {
            isLoad=false;
            GuiManager.Instance.Close(this);
        }

        async void Send(GameObject obj)
        {
            // While the main view is at x below 1, the first tap swaps in the confirm view. Once
            // the main view has moved to 1000, the next tap redeems the award. A failed redemption
            // leaves the page open with no message.
            if (mainView.anchoredPosition.x < 1)
            {
                mainView.DOLocalMoveX(1000, 0);
                sureView.DOLocalMoveX(0, 0);
            }
            else
            {
                var flag = await awardService.UseAward(viewModel.UseExchangeItemId);
                if (flag)
                {
                    Close(null);
                    CoreMgr.Instance.PostNotification("refreshMineAward");

                    TipManager.Instance.Toast("兑换成功");
                }
            }
        }
    }
}
