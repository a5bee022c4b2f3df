using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// One figure on a FigureSetMealItemPanel: its set-meal icon, grey until lit.
    /// </summary>
    public class FigureItem : MonoBehaviour
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Material _gray;

        public int FigureId { get; private set; }

        /// <summary>
        /// Shows icon_for_set_meal. Items are pooled, so a load that finishes after the item
        /// was given another figure is dropped.
        /// </summary>
        public async void SetFigure(FigureResultDto figure)
        {
            FigureId = figure.id;
            if (string.IsNullOrEmpty(figure.icon_for_set_meal))
            {
                return;
            }
            var texture = await AssetCacheService.Instance.LoadTexture2DFromServer(figure.icon_for_set_meal);
            if (FigureId == figure.id)
            {
                _icon.ChangeImageSprite(texture);
                _icon.SetNativeSize();
            }
        }

        /// <summary>
        /// Lit (own material) for an obtained figure, grey otherwise.
        /// </summary>
        public void SetLight(bool isLight)
        {
            _icon.material = isLight ? null : _gray;
        }
    }
}
