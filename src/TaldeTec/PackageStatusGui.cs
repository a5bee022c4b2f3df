/*
 * Shows the details of one received package and the actions allowed on it. SetArgs stores the
 * package passed in, and OnInitDataStart then replaces it with the full detail fetched by its id
 * before RefreshView fills the texts and picks which buttons show. The click handlers set up in
 * Init read the dto field when clicked, so they act on the fetched detail. SetArgs must run before
 * OnInitDataStart, which reads dto.id.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using FensaBex.UFrameComponent;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class PackageStatusGui : BaseGui
    {
        private Image iconImage;
        private Text nameText;
        private Text priceText;
        private Text avaliableTimeText;
        private Text getTimeText;
        private Text sumText;
        private Text totalMoneyText;
        private GameObject disableGo;
        private GameObject presentBtnGo;
        private GameObject reveserBtnGo;
        private GameObject useBtnGo;
        private GameObject checkReveserBtnGo;
        /// <summary>
        /// First the list entry passed in args, then the detail returned by the service. Every
        /// handler and RefreshView reads it from here.
        /// </summary>
        private ReceivePackageDto dto;
        private SelfGuideTourService selfGuideTourService;
        private GoodService goodService;

        private const string AvaliableTimeStr = "{0}至{1}";

        public override void Init()
        {
            base.Init();
            goodService = uFrame.Kernel.uFrameKernel.Container.Resolve<GoodService>();
            selfGuideTourService = uFrame.Kernel.uFrameKernel.Container.Resolve<SelfGuideTourService>();
            // Every widget is looked up by key from the GameObjectRef on the same object.
            var refs = GetComponent<GameObjectRef>();
            this.iconImage = refs["Image"].GetComponent<Image>();
            nameText = refs["Name"].GetComponent<Text>();
            priceText = refs["Price"].GetComponent<Text>();
            avaliableTimeText = refs["AvaliableTime"].GetComponent<Text>();
            getTimeText = refs["GetTime"].GetComponent<Text>();
            sumText = refs["Sum"].GetComponent<Text>();
            totalMoneyText = refs["TotleMoney"].GetComponent<Text>();
            disableGo = refs["Disable"];
            presentBtnGo = refs["PresentBtn"];
            reveserBtnGo = refs["RevserBtn"];
            useBtnGo = refs["UseBtn"];
            checkReveserBtnGo = refs["CheckBtn"];
            
            // InitHeader is async void, so Init carries on and wires the buttons without waiting
            // for the header to be built.
            InitHeader(refs);

            // Packages of the Normal type open the product detail by goods id. Every other type
            // opens the other-package screen.
            EventTriggerListener.Get(iconImage.transform.parent.gameObject).OnClick += (o) =>
            {
                var type = selfGuideTourService.GetPackageType(dto.id);
                if (type == PackageType.Normal)
                {
                    GuiManager.Instance.Open<SelfGuideDetailGui>(dto.goods.id);
                    return;
                }
                GuiManager.Instance.Open<OtherPackageGui>(type);
            };
            
            // ShareTourGui opens only when give info comes back, is_use is 0 and exchange_code is
            // non-empty. In any other case the click only plays the sound.
            EventTriggerListener.Get(presentBtnGo).OnClick += async (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                var data = await goodService.GetGiveInfo(dto.id);
                if (data != null && data.is_use == 0 && !string.IsNullOrEmpty(data.exchange_code))
                {
                    GuiManager.Instance.Open<ShareTourGui>(dto);
                }
            };
            
            EventTriggerListener.Get(checkReveserBtnGo).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                var ctr = CoreMgr.Instance.GetController<TicketCtrl>("TicketCtrl");
                // Sends the SetMeal book type and this package's id to the ticket controller's
                // check-booking command.
                ctr.ExecuteCommand("Ticket_CheckBook",BookType.SetMeal,dto.id);
            };
            
            EventTriggerListener.Get(useBtnGo).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                GuiManager.Instance.Close("SelfGuideTourGui");
                GuiManager.Instance.Open<SelfGuideTourGui>();
            };
            
            EventTriggerListener.Get(reveserBtnGo).OnClick += (o) =>
            {
                AudioManager.Instance.PlayAudio("click");
                // BookingTicketGui receives 0 and the package id as its args.
                GuiManager.Instance.Open<BookingTicketGui>(0,dto.id);
            };
        }

        private async void InitHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "我的套餐详情", GuiHeader.BackType.Normal);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] must be a ReceivePackageDto. The as-cast gives null otherwise, and
            // OnInitDataStart reads dto.id.
            this.dto = this.args[0] as ReceivePackageDto;
        }
        
        public override async void OnInitDataStart()
        {
            // The base call runs only after the detail arrives, and RefreshView runs right after
            // it, so the view never renders the partial list entry.
            this.dto = await this.selfGuideTourService.GetReceivePackageDetail(this.dto.id);
            base.OnInitDataStart();
            RefreshView();
        }

        private async void RefreshView()
        {
            
            // The disable overlay shows only for the LoseEfficacy status.
            this.disableGo.SetActive(this.dto.status == ReceivePackageStatus.LoseEfficacy);
            // The validity row shows only while end_time is in the future. A null end_time hides
            // it and leaves its text empty.
            this.avaliableTimeText.transform.parent.gameObject.SetActive(this.dto.end_time > DateTime.Now);
            this.avaliableTimeText.text = this.dto.end_time.HasValue ? this.dto.end_time.Value.ToString("yyyy-MM-dd HH:mm:ss") : string.Empty;
            // Present packages show get_time and all others show start_time. Each is read with
            // .Value, so that time must be set for the package's source.
            if (this.dto.from_type == PackageFromType.Present)
            {
                this.getTimeText.text = string.Format("领取时间：{0}",this.dto.get_time.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            else
            {
                this.getTimeText.text = string.Format("下单时间：{0}",this.dto.start_time.Value.ToString("yyyy-MM-dd HH:mm:ss"));
            }
        
            this.sumText.text = this.dto.num.ToString();
            this.priceText.text = string.Format(GeneralText.PriceFormat, this.dto.goods.price);
            // The total is the unit price times the count. For example, price 50 and num 3 format
            // 150 through PriceFormat.
            this.totalMoneyText.text = string.Format(GeneralText.PriceFormat, this.dto.goods.price * this.dto.num);
            this.nameText.text = this.dto.goods.name;
            
            // Present needs NoReserved and no recipient_id, and reserve needs NoReserved. Use
            // needs Reserved or Using, and check needs Reserved, LoseEfficacyAffterReserved or
            // Using. For example, NoReserved with recipient_id 7 shows only the reserve button.
            this.presentBtnGo.SetActive(this.dto.status == ReceivePackageStatus.NoReserved && this.dto.recipient_id == 0);
            this.reveserBtnGo.SetActive(this.dto.status == ReceivePackageStatus.NoReserved);
            this.useBtnGo.SetActive(this.dto.status == ReceivePackageStatus.Reserved || this.dto.status == ReceivePackageStatus.Using);
            this.checkReveserBtnGo.SetActive(this.dto.status == ReceivePackageStatus.Reserved
                                             || this.dto.status == ReceivePackageStatus.LoseEfficacyAffterReserved || this.dto.status == ReceivePackageStatus.Using);
            
            // A past end_time overrides the status rules and hides all four buttons. A null
            // end_time compares false, so the status rules stand.
            if (this.dto.end_time < DateTime.Now)
            {
                this.presentBtnGo.SetActive(false);
                this.reveserBtnGo.SetActive(false);
                this.useBtnGo.SetActive(false);
                this.checkReveserBtnGo.SetActive(false);
            }
            // The icon loads last and only when an image URL exists. RefreshView is async void, so
            // its caller does not wait for the texture.
            if (!string.IsNullOrEmpty(this.dto.goods.image))
            {
                var data = await AssetCacheService.Instance.LoadTexture2DFromServer(this.dto.goods.image);
                UnityUtils.ChangeImageSprite(iconImage, data);
            }
        }
    }
}
