/*
 * Service-agreement page that slides in from the left when opened and slides back out before
 * actually closing. The header is created asynchronously, so Init returns before the header
 * exists.
 */
using DG.Tweening;
using FensaBex.Common;
using FensaBex.UFrameComponent;
using System;
using UnityEngine;

namespace TaldeTec
{
    public class ServerContractGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            GuiHeader header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "服务协议");
        }

        public override void Open()
        {
            // A zero-duration tween jumps the panel to x -1000 while it is hidden. Its completion
            // then calls base.Open, and the second tween slides it to 0 over 0.35 seconds.
            _rectTransform.gameObject.SetActive(false);
            _rectTransform.DOAnchorPosX(-1000, 0).OnComplete(() =>
            {
                base.Open();
            });
            _rectTransform.DOAnchorPosX(0, 0.35f);
        }

        public override void Close()
        {
            // base.Close runs only after the panel has slid off-screen.
            _rectTransform.DOAnchorPosX(-1000, 0.35f).OnComplete(() =>
             {
                 base.Close();
             });
        }

        void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
    }
}
