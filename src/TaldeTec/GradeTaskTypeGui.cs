/*
 * Menu window with four entries: three open ActivityGui with the arguments 2, 1 and 3, and the
 * fourth only shows a toast. Init also builds a GuiHeader under the Header object, and closing
 * publishes ExitLotteryEvent before the base close runs.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.UFrameComponent;
using uFrame.Kernel;

namespace TaldeTec
{
    public class GradeTaskTypeGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            var gameObjectRef = GetComponent<GameObjectRef>();
            OpenHeader(gameObjectRef);

            EventTriggerListener.Get(gameObjectRef["Type1"]).OnClick += Type1_OnClick;
            EventTriggerListener.Get(gameObjectRef["Type2"]).OnClick += Type2_OnClick;
            EventTriggerListener.Get(gameObjectRef["Type3"]).OnClick += Type3_OnClick;
            EventTriggerListener.Get(gameObjectRef["Type4"]).OnClick += Type4_OnClick;
        }

        /// <summary>
        /// This is async void and Init does not await it, so the header can appear after Init has
        /// returned. The header is created under the Header object and bound to this window with
        /// Normal back behaviour.
        /// </summary>
        async void OpenHeader(GameObjectRef refs)
        {
            var guiHeader = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            guiHeader.Init(this, "神奇币获取", GuiHeader.BackType.Normal);
        }

        public override void Open()
        {
            base.Open();
        }

        public override void OnDisappearStart()
        {
            base.OnDisappearStart();
        }

        public override void Close()
        {
            // The event goes out while this window is still open, before base.Close.
            this.Publish(new ExitLotteryEvent());
            base.Close();
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private void Type1_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<ActivityGui>(2);
        }

        private void Type2_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<ActivityGui>(1);
        }

        private void Type3_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<ActivityGui>(3);
        }

        private void Type4_OnClick(GameObject obj)
        {
            TipManager.Instance.Toast("暂未开放");
        }
    }
}
