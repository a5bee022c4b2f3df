/*
 * Shows the reward of an exchange. The icon loads from the server when its name changes. An owned
 * marker is shown or hidden by scaling it to one or zero. A click opens the puzzle screen with the
 * item's images.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    using System;

    public class ExchangeItemView : ExchangeItemViewBase
    {
        [SerializeField]
        private Image _icon;

        [SerializeField]
        private Image _btnImage;

        [SerializeField]
        private GameObject _isGot;

        private void Awake()
        {
            EventTriggerListener.Get(gameObject).OnClick += Material_OnClick;
        }

        private void Material_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            GuiManager.Instance.Open<PuzzleGui>(ExchangeItem.Images);
        }

        public override async void IconNameChanged(string arg1)
        {
            base.IconNameChanged(arg1);

            // A null or empty name skips the load and leaves the previous sprite.
            if (!string.IsNullOrEmpty(arg1))
            {
                var texture2d =await AssetCacheService.Instance.LoadTexture2DFromServer(arg1);
                _icon.ChangeImageSprite( texture2d);
            }
        }

        public override void IsExchangeChanged(bool arg1)
        {
            base.IsExchangeChanged(arg1);
            // Scaling to zero hides the marker while its GameObject stays active.
            _isGot.transform.localScale = arg1 ? Vector3.one : Vector3.zero;
        }
    }
}
