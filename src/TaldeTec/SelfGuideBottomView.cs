/*
 * Drives the bottom bar of a package tour page. SetData shows the sale and market prices, shows
 * the not-for-sale cover when the package is off sale, and builds the order data. Buy opens the
 * order GUI for non-visitors, and the phone button confirms and then opens a dial URL.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuideBottomView : MonoBehaviour
    {
        private Text buyMoney;
        private Text oldMoney;
        private GameObject unBuyBtnGo;

        /// <summary>
        /// Null until SetData runs, and that null would be passed to PlaceOrderGui.
        /// </summary>
        private PlaceOrderController.PackageData packageData;

        public void Init()
        {
            var refs = GetComponent<GameObjectRef>();
            buyMoney = refs["BuyMoney"].GetComponent<Text>();
            oldMoney = refs["OldMoney"].GetComponent<Text>();
            unBuyBtnGo = refs["UnBuyBtn"];

            EventTriggerListener.Get(refs["BuyBtn"]).OnClick += BuyTour;
            EventTriggerListener.Get(refs["PhoneBtn"]).OnClick +=
                (obj) =>
                {
                    AudioManager.Instance.PlayAudio("click");
                    TipManager.Instance.ShowNewPop3(GeneralText.FensaBexPhoneNumber, GeneralText.PopTitle1, "确定要拨打客服电话吗？", "确认", "取消", () =>
                    {
                        Application.OpenURL(string.Format(GeneralText.PhoneFormat, GeneralText.FensaBexPhoneNumber));
                    }, null, "FFBA27");
                };
        }
        public void SetData(PackageTourInfoDto dto)
        {
            buyMoney.text = string.Format(GeneralText.PriceFormat, dto.price);
            oldMoney.text = string.Format(GeneralText.PriceFormat, dto.market_price);

            // The UnBuyBtn object is active exactly when is_sale is false.
            unBuyBtnGo.SetActive(!dto.is_sale);

            packageData = new PlaceOrderController.PackageData() { id = dto.id, name = dto.name, price = dto.price, image = dto.image };
        }

        private void BuyTour(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");

            // When IsVisitor returns true the purchase stops here. The true argument is passed
            // through to the service unchanged.
            if (VisitorService.Instance.IsVisitor(true))
                return;

            GuiManager.Instance.Open<PlaceOrderGui>(packageData);
        }
    }
}
