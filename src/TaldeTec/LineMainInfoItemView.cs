/*
 * Fills a line summary card with the name, the formatted play time, the intro and an image loaded
 * from the server.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using FensaBex.Common;


namespace TaldeTec
{
    public class LineMainInfoItemView : uFrameComponent
    {
        [SerializeField] private Text nameText;
        [SerializeField] private Text playTimeText;
        [SerializeField] private Text introText;
        [SerializeField] private Image image;
        /// <summary>
        /// Holds the most recent SetData argument, which the image check compares against.
        /// </summary>
        private ThemeGuiController.LineMainInfo lineMainInfo;

        /// <summary>
        /// This is async void: the texts are set at once and the image is applied later. A null or
        /// empty image leaves the previous sprite in place.
        /// </summary>
        public override async void SetData(object[] parameter)
        {
            base.SetData(parameter);
            var lineInfo = (ThemeGuiController.LineMainInfo) parameter[0];
            lineMainInfo = lineInfo;
            if (lineInfo != null)
            {
                nameText.text = lineInfo.name;
                playTimeText.text = string.Format(GeneralText.PayTimeFormat, lineInfo.playTime);
                introText.text = lineInfo.intro;
                if (!string.IsNullOrEmpty(lineInfo.image))
                {
                    // The image loads asynchronously; one that arrives after the cell has been
                    // reused for other data is not shown.
                    var texture = await AssetCacheService.Instance.LoadTexture2DFromServer(lineInfo.image);
                    if (lineMainInfo == lineInfo)
                    {
                        image.ChangeImageSprite(texture);
                    }
                }
            }
        }
    }
}
