using System.Collections.Generic;
using System.Threading.Tasks;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// A set meal's background with its figures laid out on it, lit when obtained. Used by
    /// PathKnapsackGui and RouteFigureShareGui.
    /// </summary>
    public class FigureSetMealItemPanel : MonoBehaviour
    {
        [SerializeField] private Image _backGround;
        // Pool of FigureItem objects, cloned under the template's parent (the background area).
        [SerializeField] private ItemList _figureList;

        /// <summary>
        /// Set meal background. Callers scale it to zero on close; ShowFigures scales it back.
        /// </summary>
        public Image BackGround => _backGround;

        public void SetScale(float scale)
        {
            transform.localScale = new Vector3(scale, scale, 1f);
        }

        /// <summary>
        /// Loads the background (DetailIconName) and places one item per figure at its
        /// pos_in_unity. The figure with lightOffId stays unlit even if obtained, so the
        /// caller can light it after its unlock effect; pass -1 or 0 to light every obtained one.
        /// </summary>
        public async Task ShowFigures(FigureSetMealItemViewModel setMeal, List<FigureResultDto> figures, int lightOffId)
        {
            _figureList.Reset();
            for (int i = 0; figures != null && i < figures.Count; i++)
            {
                _figureList.Refresh(i, figures[i], (figure, go) =>
                {
                    var item = go.GetComponent<FigureItem>();
                    item.transform.localPosition = ParsePos(figure.pos_in_unity);
                    item.SetFigure(figure);
                    item.SetLight(figure.is_obtain && figure.id != lightOffId);
                });
            }

            if (setMeal != null && !string.IsNullOrEmpty(setMeal.DetailIconName))
            {
                _backGround.ChangeImageSprite(
                    await AssetCacheService.Instance.LoadTexture2DFromServer(setMeal.DetailIconName));
            }
            _backGround.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// The shown item for figureId, or null when the set meal has no such figure.
        /// </summary>
        public FigureItem GetFigureItem(int figureId)
        {
            for (int i = 0; i < _figureList.Count; i++)
            {
                var go = _figureList[i];
                var item = go.GetComponent<FigureItem>();
                if (go.activeSelf && item != null && item.FigureId == figureId)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Hides all figure items; the next ShowFigures reuses them.
        /// </summary>
        public void Reset()
        {
            _figureList.Reset();
        }

        /// <summary>
        /// "x,y" in pixels with y pointing down, as in SetMealShowController: "120,45" gives
        /// (120, -45). Empty or malformed values give the origin.
        /// </summary>
        private static Vector3 ParsePos(string pos)
        {
            var parts = string.IsNullOrEmpty(pos) ? new string[0] : pos.Split(',');
            if (parts.Length >= 2 && int.TryParse(parts[0], out var x) && int.TryParse(parts[1], out var y))
            {
                return new Vector3(x, -y, 0f);
            }
            return Vector3.zero;
        }
    }
}
