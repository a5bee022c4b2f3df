/*
 * Shows a web page in a panel under a header. Init sizes the "View" rect to leave room for the
 * header and status bar, gives it to WebManager, and closes this GUI when WebManager asks to
 * close. SetArgs then opens either the default agreement URL or the one passed in args[0]. Close
 * also closes the web view.
 */
using System;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using uFrame.IOC;
using UnityEngine;

namespace TaldeTec
{
    public class BookProtocalGui : BaseGui
    {
        string url = UrlHelper.GetUrlByReport() + "/package-agreement";

        private RectTransform fullViewRectTransform;

        public override void Init()
        {
            base.Init();

            GameObjectRef refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
            fullViewRectTransform=refs["View"].GetComponent<RectTransform>();
            var statusBarHegith=AppStatusBar.GetExtraBarHeight();
            // The top edge sits 132 units plus the extra bar height below the parent's top, and
            // the bottom extends by the bar height. For example, a bar height of 40 gives offsets
            // of -172 and -40.
            fullViewRectTransform.offsetMax=new Vector2(fullViewRectTransform.offsetMax.x, -132f - statusBarHegith);
            fullViewRectTransform.offsetMin=new Vector2(fullViewRectTransform.offsetMin.x, -statusBarHegith);
            WebManager.Instance.SetView(fullViewRectTransform);
            WebManager.Instance.OnShouldClose = () =>
            {
                GuiManager.Instance.Close(this);
            };
        }

        public override void SetArgs()
        {
            base.SetArgs();

            // With no args, the default package agreement URL is kept.
            if (args.Length != 0)
            {
                url = args[0].ToString();
            }

            WebManager.Instance.OpenWeb(url);
        }

        public override void Close()
        {
            base.Close();
            WebManager.Instance.CloseWeb();
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "合同详情");
        }

        public override void Open()
        {
            base.Open();
        }
    }
}
