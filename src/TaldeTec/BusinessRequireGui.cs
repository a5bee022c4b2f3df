/*
 * Collects a company purchase request made of a company name, a buyer, a phone number, a quantity
 * and a free-text requirement, checks it, and sends it through SelfGuideTourService. Init must run
 * first: it resolves the service from the uFrame container and binds each input by its key in
 * GameObjectRef. OnInitDataStart resets the quantity control, and Close clears the four text
 * fields. The submit handler runs its checks in a fixed order, shows a toast for the first one
 * that fails and stops there, and closes the GUI only when the service reports success.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class BusinessRequireGui : BaseGui
    {
        private InputField nameInputField;
        private InputField buyerInputField;
        private InputField phoneInputField;
        private InputField requireInputField;

        /// <summary>
        /// Quantity picker whose bounds come from BuyPackageConfigData in Init; its Num value is
        /// sent with the request.
        /// </summary>
        private AddNumCtr addNumCtr;

        private SelfGuideTourService selfGuideTourService;

        public override void Init()
        {
            base.Init();

            // Resolved only here, so a submit click before Init would have no service to call.
            selfGuideTourService = uFrameKernel.Container.Resolve<SelfGuideTourService>();

            var refs = GetComponent<GameObjectRef>();

            // CreateHeader is async void and is not awaited, so the header can appear after Init
            // has already returned.
            CreateHeader(refs);

            nameInputField = refs["NameInput"].GetComponent<InputField>();
            buyerInputField = refs["BuyerInput"].GetComponent<InputField>();
            phoneInputField = refs["PhoneInput"].GetComponent<InputField>();

            addNumCtr = refs["NumInput"].GetComponent<AddNumCtr>();
            addNumCtr.BuyNumMin = BuyPackageConfigData.BusinessBuyMinNum;
            addNumCtr.BuyNumMax = BuyPackageConfigData.PackageBuyMax;

            requireInputField = refs["RequireInput"].GetComponent<InputField>();

            EventTriggerListener.Get(refs["Submit"]).OnClick += Submit_OnClick;            
        }
        private async void CreateHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true, true);
            header.Init(this, "企业购买需求", GuiHeader.BackType.Normal);
        }
        public override void OnInitDataStart()
        {
            // Resetting before the base call puts the quantity back to its start value each time
            // the form's data is initialised. Close does not reset it.
            addNumCtr.Reset();

            base.OnInitDataStart();
        }
        public override void Close()
        {
            base.Close();

            nameInputField.text = "";
            buyerInputField.text = "";
            phoneInputField.text = "";
            requireInputField.text = "";
        }
        private async void Submit_OnClick(GameObject obj)
        {
            if (string.IsNullOrEmpty(nameInputField.text))
            {
                TipManager.Instance.Toast("企业名称不能为空");
                return;
            }

            // FilterWord's result is compared with the raw text, and any difference counts as
            // containing a sensitive word. The same test is repeated for the buyer and the
            // requirement.
            if (!FilterHelp.Instance.FilterWord(nameInputField.text).Equals(nameInputField.text))
            {
                TipManager.Instance.Toast("企业名称不能包含敏感词汇");
                return;
            }

            if (string.IsNullOrEmpty(buyerInputField.text))
            {
                TipManager.Instance.Toast("采购人不能为空");
                return;
            }

            if (!FilterHelp.Instance.FilterWord(buyerInputField.text).Equals(buyerInputField.text))
            {
                TipManager.Instance.Toast("采购人不能包含敏感词汇");
                return;
            }
            if (string.IsNullOrEmpty(phoneInputField.text))
            {
                TipManager.Instance.Toast("手机号不能为空");
                return;
            }

            // Runs only after the empty check, so the regex never sees an empty string.
            if (!VerifyCellphoneNum(phoneInputField.text))
            {
                TipManager.Instance.Toast("手机号码规范不符合");
                return;
            }
            if (string.IsNullOrEmpty(requireInputField.text))
            {
                TipManager.Instance.Toast("详细需求不能为空");
                return;
            }

            if (!FilterHelp.Instance.FilterWord(requireInputField.text).Equals(requireInputField.text))
            {
                TipManager.Instance.Toast("详细需求不能包含敏感词汇");
                return;
            }

            // Length counts UTF-16 code units, so a 201-unit requirement is rejected while a
            // 200-unit one passes.
            if (requireInputField.text.Length > 200)
            {
                TipManager.Instance.Toast("详细需求不能超过200个字");
                return;
            }

            var isSucceed = await selfGuideTourService.SubmitBussinessRequire(nameInputField.text, buyerInputField.text,
                phoneInputField.text, addNumCtr.Num, requireInputField.text);
            // On failure the form stays open with its text kept, so the user can submit again.
            if (isSucceed)
            {
                GuiManager.Instance.Close(this);
            }
            TipManager.Instance.Toast(isSucceed ? "提交成功" : "提交失败");
        }
        private bool VerifyCellphoneNum(string input)
        {
            // Whether the pattern must match the whole input or only part of it depends on the
            // anchors in GeneralText.Begin_mobile_phone.
            return System.Text.RegularExpressions.Regex.IsMatch(input, GeneralText.Begin_mobile_phone);
        }
    }
}
