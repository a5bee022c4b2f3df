/*
 * Shows one comment in a table cell and lets the user toggle a like on it. SetViewModel copies the
 * view model into the text fields, resizes the cell to fit the comment text and starts an icon
 * load. The click handler wired in Awake sends the like through LoveService and updates the count
 * locally.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using uFrame.Kernel;

namespace TaldeTec
{
    public class PublicCommentItem : IrregularTableViewCell
    {
        [SerializeField] private Text userNameText;
        [SerializeField] private Text timeText;
        [SerializeField] private Text talkText;
        [SerializeField] private Text likeNumText;
        [SerializeField] private RawImage userIcon;
        [SerializeField] private GameObject loveOnClickGo;
        [SerializeField] private Toggle isLikeToggle;

        private LoveService loveService;
        private PublicCommentItemViewModel viewModel;

        /// <summary>
        /// Raised after each like toggle with the item's type and comment id, so the owner can
        /// react.
        /// </summary>
        public Action<LoveType, int> SetLikeCallback;
        
        private void Awake()
        {
            loveService = uFrameKernel.Container.Resolve<LoveService>();
            // SetViewModel must run before the first click, because the handler reads viewModel.
            EventTriggerListener.Get(loveOnClickGo).OnClick += async o =>
            {
                AudioManager.Instance.PlayAudio("click");
                // The server's answer becomes the new like state, and the count is adjusted by one
                // locally instead of being fetched again; e.g. 3 likes plus a new like gives 4,
                // and unliking at 0 stays 0.
                viewModel.IsLove = await loveService.SetLove((LoveType) viewModel.LoveType, viewModel.CommentId);
                isLikeToggle.isOn = viewModel.IsLove;
                var num = viewModel.LikeNum;
                num += (viewModel.IsLove) ? 1 : -1;
                num = (num < 0) ? 0 : num;
                viewModel.LikeNum = num;
                likeNumText.text = LoveService.GetLoveNumStr(num);
                SetLikeCallback?.Invoke((LoveType) viewModel.LoveType, viewModel.CommentId);
            };
        }
        
        public void SetViewModel(PublicCommentItemViewModel vm)
        {
            viewModel = vm;
            userNameText.text = viewModel.UserName;
            timeText.text = viewModel.Time;
            talkText.text = viewModel.Content;
            isLikeToggle.isOn = viewModel.IsLove;
            likeNumText.text = LoveService.GetLoveNumStr(viewModel.LikeNum);
            CalculateSize();
            ChangeIcon(vm.UserIcon);
        }

        /// <summary>
        /// This is async void and is not awaited by SetViewModel, so the texture is assigned
        /// when GetHeadImg completes, if the view model is still the one it was requested for.
        /// </summary>
        private async void ChangeIcon(string icon)
        {
            var requestViewModel = viewModel;
            var texture = await UserInfoService.Instance.GetHeadImg(icon);
            if (requestViewModel != viewModel) return;
            userIcon.texture = texture;
        }
        
        private void CalculateSize()
        {
            var size = this.RectTransform.sizeDelta;
            LayoutRebuilder.ForceRebuildLayoutImmediate(talkText.rectTransform);
            // The cell height is 146 plus the text height, read after a forced rebuild so the text
            // size is current; e.g. text 60 high gives a cell 206 high.
            size.y = 146 + talkText.rectTransform.sizeDelta.y;
            this.RectTransform.sizeDelta = size;
        }
    }
}
