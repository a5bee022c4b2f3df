/*
 * Package detail screen. Init looks up its widgets by GameObjectRef names, creates the header and
 * hooks the phone and buy buttons. SetArgs takes the package object from args[1] when two
 * arguments are passed. OnInitDataStart reads the package type from args[0] and switches between
 * the company and purchase layouts. When only the type was given, it fetches the package through
 * the controller, then fills the prices and downloads the two images. Buy opens the business
 * requirement screen, and the phone button asks for confirmation before dialling support.
 */
using System;
using System.Threading.Tasks;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// 套餐介绍页
    /// </summary>
    public class OtherPackageGui : BaseGui
    {
        //价格
        private Text buyMoney;

        //市场价
        private Text oldMoney;

        //产品描述
        private Image introduceImage;

        //详情描述
        private Image contentImage;

        //只看产品按钮
        private GameObject onlyProductGo;

        //数据层
        private OtherPackageController controller;

        private const string PhoneTip = "确认要拨打客服电话吗？\n{0}";

        /// <summary>
        /// Price format that prefixes the yuan sign; a price of 99 shows as ¥99.
        /// </summary>
        private const string PriceStr = "¥{0}";

        //公司底部提示文本
        private GameObject companyTextGo;

        //首次购买提示文本
        private Text buyText;

        public override void Init()
        {
            base.Init();
            controller = new OtherPackageController();
            var refs = GetComponent<GameObjectRef>();
            // CreateHeader is async void and not awaited, so Init finishes its lookups while the
            // header loads and is set up later.
            CreateHeader(refs);
            onlyProductGo = refs["OnlyProduct"];
            companyTextGo = refs["CompanyText"];
            buyMoney = refs["BuyMoney"].GetComponent<Text>();
            oldMoney = refs["OldMoney"].GetComponent<Text>();
            buyText = refs["BuyBtnText"].GetComponent<Text>();
            introduceImage = refs["IntroduceImage"].GetComponent<Image>();
            contentImage = refs["ContentImage"].GetComponent<Image>();
            EventTriggerListener.Get(refs["PhoneBtn"]).OnClick += Phone_OnClick;
            EventTriggerListener.Get(refs["BuyBtn"]).OnClick += BuyTour_OnClick;
        }

        private async void CreateHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true);
            header.Init(this, "套餐详情", GuiHeader.BackType.Normal);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // Two arguments mean the caller supplied the package itself. With one, OnInitDataStart
            // fetches it by type instead.
            if (args.Length == 2)
            {
                controller.Data = args[1] as OtherPackageDto;
            }
        }

        public override async void OnInitDataStart()
        {
            // args[0] must be a PackageType. Company shows the company notice, hides the price and
            // labels the button "submit requirement" instead of "buy now".
            var ptype = (PackageType) args[0];
            companyTextGo.SetActive(ptype == PackageType.Company);
            buyMoney.gameObject.SetActive(ptype != PackageType.Company);
            buyText.text = ptype == PackageType.Company ? "提交需求" : "立即购买";
            if (args.Length == 1)
            {
                await controller.GetBusinessPackage(ptype);
            }
            // base.OnInitDataStart runs only after the package data and both images have finished
            // loading.
            await RefreshTour();
            base.OnInitDataStart();
        }

        private async Task RefreshTour()
        {
            // Resets the detail image's position before it is refilled.
            contentImage.rectTransform.anchoredPosition = Vector2.zero;
            if (controller.Data != null)
            {
                buyMoney.text = string.Format(PriceStr, controller.Data.price);
                oldMoney.text = string.Format(PriceStr, controller.Data.market_price);
                onlyProductGo.SetActive(controller.Data.type == PackageType.Company);
                // Each image is downloaded only when its field holds a path; the desc field is
                // loaded as the detail image. An empty field leaves the current sprite in place.
                if (!string.IsNullOrEmpty(controller.Data.image))
                {
                    var tex = await AssetCacheService.Instance.LoadTexture2DFromServer(controller.Data.image);
                    introduceImage.ChangeImageSprite(tex);
                }
                if (!string.IsNullOrEmpty(controller.Data.desc))
                {
                    var tex = await AssetCacheService.Instance.LoadTexture2DFromServer(controller.Data.desc);
                    contentImage.ChangeImageSprite(tex);
                    // Resizes the detail image to the texture's own pixel size, so long detail
                    // images keep their full height.
                    contentImage.SetNativeSize();
                }
            }
        }

        private void BuyTour_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            // Both package types open the same requirement screen.
            GuiManager.Instance.Open<BusinessRequireGui>();
        }

        private void Phone_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            // Confirming opens a URL built from PhoneFormat and the support number, leaving the
            // dialling to the platform; cancelling does nothing.
            TipManager.Instance.ShowNewPop3(GeneralText.FensaBexPhoneNumber, GeneralText.PopTitle1, "确定要拨打客服电话吗？", "确认", "取消",
                () => Application.OpenURL(string.Format(GeneralText.PhoneFormat, GeneralText.FensaBexPhoneNumber)), null);
        }
    }
}
