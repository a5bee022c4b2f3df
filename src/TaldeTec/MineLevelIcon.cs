/*
 * Shows a texture in its Image field by passing both to a shared utility that changes the image's
 * sprite.
 */
using FensaBex.Common;
using UnityEngine.UI;

namespace TaldeTec
{
    public class MineLevelIcon : MineLevelIconBase
    {
        public Image Image;

        public void SetIcon(UnityEngine.Texture2D texture)
        {

            UnityUtils.ChangeImageSprite(Image, texture);
        }
    }
}
