/*
 * Shows one award picture after a box is opened. Awake caches the Image on the same GameObject, so
 * SetIcon only works once Awake has run.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// 开箱奖励单张图片
    /// </summary>
    public class ShowAwardImage : ShowAwardImageBase
    {
        private Image _icon;
        
        public override void Awake()
        {
            base.Awake();
            _icon = GetComponent<Image>();
        }

        public void SetIcon(Texture2D texture)
        {
            _icon.ChangeImageSprite(texture);
        }

        public void SetId(int itemId)
        {
        }
        
        
    }
}
