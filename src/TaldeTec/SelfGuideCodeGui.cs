/*
 * Shows the redemption code for one user package item as a QR image plus text. OnInitDataStart
 * receives the item id in args[0], fetches the codes, and displays only the first one. Close
 * clears both so a later opening does not briefly show an old code.
 */
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine.UI;

namespace TaldeTec
{
    public class SelfGuideCodeGui : BaseGui
    {
        private Image codeImage;
        private Text codeText;
        private SelfGuideTourService selfGuideTourService;

        public override void Init()
        {
            base.Init();
            selfGuideTourService = uFrameKernel.Container.Resolve<SelfGuideTourService>();
            GameObjectRef refs = GetComponent<GameObjectRef>();

            codeImage = refs["Code"].GetComponent<Image>();
            codeText = refs["CodeNum"].GetComponent<Text>();
            EventTriggerListener.Get(refs["CloseBtn"]).OnClick += (o) =>
            {
                GuiManager.Instance.Close(this);
            };
        }

        public override async void OnInitDataStart()
        {
            // args[0] must be a boxed int, or the cast throws.
            int userPackageItemId = (int)args[0];
            var codeList = await selfGuideTourService.GetCodeDetails(userPackageItemId);
            if (codeList != null && codeList.Count > 0)
            {
                // Width is passed for both dimensions, so the QR texture is square and sized to
                // the image's width.
                UnityUtils.ChangeImageSprite(codeImage, QrCodeHelper.GenerateQRCode(codeList[0].code, (int)codeImage.rectTransform.sizeDelta.x, (int)codeImage.rectTransform.sizeDelta.x));
                codeText.text = codeList[0].code;
            }

            // The base step runs only after the fetch, and it still runs when no code came back,
            // leaving the view empty.
            base.OnInitDataStart();
        }

        public override void Close()
        {
            base.Close();
            codeText.text = "";
            // overrideSprite is cleared, which leaves the image's original sprite showing.
            codeImage.overrideSprite = null;
        }
    }
}
