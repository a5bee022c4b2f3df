/*
 * Builds the about screen on Init. It creates the shared header in the background and shows the
 * edition as "V" plus Application.version, so version 1.2.0 reads "V1.2.0". Clicking the AppText
 * element opens a fixed web address in the system browser.
 */
using FensaBex.Common;
using FensaBex.UFrameComponent;
using TaldeTec;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;

namespace FensaBex.TaldeTec.View
{
    public class AboutUsGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
            refs["Edition"].GetComponent<Text>().text = string.Format("V{0}", Application.version);


            EventTriggerListener.Get(refs["AppText"]).OnClick += o=> {
                Application.OpenURL("http://www.fensabex.example");
            };
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "关于我们", GuiHeader.BackType.Normal);
        }
    }
}
