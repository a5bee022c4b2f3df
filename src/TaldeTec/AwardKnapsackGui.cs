/*
 * Holds the award list content and opens the full award GUI when the "All" button is pressed. Init
 * must run before Content is used.
 */
namespace TaldeTec {
    using FensaBex.Common;
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.Kernel;


    public class AwardKnapsackGui : uFrameComponent {
        public RectTransform Content { get; private set; }

        public void Init() {
            GameObjectRef all = this.GetComponent<GameObjectRef>();
            this.Content = all["Content"].GetComponent<RectTransform>();
            EventTriggerListener.Get(all["AllBtn"]).OnClick += this.AllBtn_OnClick;
        }

        private void AllBtn_OnClick(GameObject obj) {
            print("全部奖励");
            GuiManager.Instance.Open<AllAwardGui>();
        }
    }
}
