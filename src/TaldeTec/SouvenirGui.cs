/*
 * Shows a souvenir web page under a header. Init fits the shared web view below the header and
 * status bar. SetArgs titles the header from a OneAwardViewModel and opens its SouvenirUrl, and
 * Close shuts the page.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using UnityEngine;

namespace TaldeTec
{
    public class SouvenirGui : BaseGui
    {
        private GuiHeader guiheader;

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            CreateUi(refs);
            var viewRect = refs["View"].GetComponent<RectTransform>();
            float barHeight = AppStatusBar.GetExtraBarHeight();
            // The top edge sits 132 plus the bar height below the top; with a bar of 40 it is at
            // -172, and the bottom moves down by 40.
            viewRect.offsetMax = new Vector2(viewRect.offsetMax.x, -132 - barHeight);
            viewRect.offsetMin = new Vector2(viewRect.offsetMin.x, -barHeight);
            WebManager.Instance.SetView(viewRect);
        }


        public override void SetArgs()
        {
            base.SetArgs();
            var args = (OneAwardViewModel)this.args[0];
            guiheader.SetTitle(args.ItemName);
            WebManager.Instance.OnPageFinish = () =>
            {
            };
            // These replace any callbacks set earlier on the shared WebManager; a close request
            // from the page closes this screen.
            WebManager.Instance.OnShouldClose = () =>
            {
                GuiManager.Instance.Close(this);
            };
            WebManager.Instance.OpenWeb(args.SouvenirUrl);
        }

        public override void Close()
        {
            base.Close();
            WebManager.Instance.CloseWeb();
        }

        private async void CreateUi(GameObjectRef refs)
        {
            guiheader = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            guiheader.Init(this, "");
        }


    }

}
