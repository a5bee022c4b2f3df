using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// Public place detail view. Title, time and tip are bound by the base; the intro is laid out
    /// here because its block has to grow with the text.
    /// </summary>
    public class PublicPlaceDetailInfoView : PublicPlaceDetailInfoViewBase
    {
        [SerializeField] private Text _intro;
        [SerializeField] private RectTransform _textItem;
        [SerializeField] private GameObject _allIntro;

        /// <summary>
        /// Shows the loaded intro; the intro section is hidden when there is none. The text and
        /// its block change height by the same amount, and IntroDeltaHeight keeps the total
        /// change from the prefab height, e.g. text growing from 40 to 120 adds 80.
        /// </summary>
        public Task SetView()
        {
            var intro = PublicPlaceDetailInfo.Intro;
            _allIntro.SetActive(!string.IsNullOrEmpty(intro));
            _intro.text = intro;

            var introSize = _intro.rectTransform.sizeDelta;
            var delta = _intro.preferredHeight - introSize.y;
            introSize.y += delta;
            _intro.rectTransform.sizeDelta = introSize;

            var itemSize = _textItem.sizeDelta;
            itemSize.y += delta;
            _textItem.sizeDelta = itemSize;

            PublicPlaceDetailInfo.IntroDeltaHeight += delta;
            return Task.CompletedTask;
        }
    }
}
