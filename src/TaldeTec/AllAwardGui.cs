/*
 * Shows the user's award list under a header. Init builds the header asynchronously. The first
 * OnInitDataStart creates the AwardPanel, subscribes to "refreshMineAward" and loads the full list
 * before the base step runs. Each later notification reloads the panel, and OnDestroy removes the
 * observer.
 */
namespace TaldeTec {
    using FensaBex.Common;
    using FensaBex.UFrameComponent;
    using UnityEngine;
    using UnityEngine.UI;


    public class AllAwardGui : BaseGui {

        private AwardPanel _awardPanel;

        public override void Init() {
            base.Init();
            var refs = this.GetComponent<GameObjectRef>();
            this.OpenUiGameobject(refs);
        }

        /// <summary>
        /// async void, so Init returns before the header exists; the header is built under the
        /// "Header" reference and bound to this GUI with the normal back type.
        /// </summary>
        private async void OpenUiGameobject(GameObjectRef refs) {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "我的兑换券", GuiHeader.BackType.Normal);
        }

        public override async void OnInitDataStart() {
            // The null check creates the panel and registers the observer only once, however often
            // data init runs.
            if (_awardPanel == null) {
                var refs = GetComponent<GameObjectRef>();
                _awardPanel = await GuiManager.Instance.CreateUIGameObject<AwardPanel>(refs["AwardView"].transform);
                CoreMgr.Instance.AddObserver("refreshMineAward", RefreshAward);
                await _awardPanel.Open(true);
            }
            // The base step runs only after the panel's first full load has finished.
            base.OnInitDataStart();
        }
        protected override void OnDestroy() {
            base.OnDestroy();
            CoreMgr.Instance.RemoveObserver("refreshMineAward", RefreshAward);
        }

        /// <summary>
        /// Reloads the full award list each time the notification fires; args are ignored.
        /// </summary>
        private async void RefreshAward(params object[] args) {
            await _awardPanel.Open(true);
        }
    }
}
