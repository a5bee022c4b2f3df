/*
 * Shows one exploration point and reports clicks on it. SetData copies the name, completion state
 * and id into the UI and the base's fields, then rebuilds the figure list. OnPointerClick plays a
 * click sound and, unless the user service's lite lock check stops it, publishes a Find
 * ClickPoiEvent with the id that SetData stored.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// 探索点
    /// </summary>
    public class ExploreItemView : ExploreItemViewBase ,IPointerClickHandler
    {
        [SerializeField]
        Text _exploreName;

        [SerializeField]
        Toggle _complete;

        [SerializeField]
        ItemList _figures;

        [SerializeField]
        Color _color;

        [SerializeField]
        Color _unColor;

        public void SetData(ExploreItemViewModel viewModel)
        {
            this._exploreName.text = viewModel.Name;

            // Stored in the base's fields so that OnPointerClick can send the id after SetData
            // returns.
            this._IsComplete = viewModel.IsComplete;
            this._ExploreId = viewModel.ExploreId;

            this._complete.isOn = viewModel.IsComplete;
            // _color marks a completed point and _unColor an unfinished one.
            this._exploreName.color = viewModel.IsComplete ? _color : _unColor;

            // The list is reset before refilling, so figures from an earlier call do not remain.
            _figures.Reset();
            for (int i = 0; i < viewModel.ExploreFigureItems.Count; i++)
            {
                _figures.Refresh(i, i, (index, o) =>
                {
                    // Writes back into the view model: every figure of a completed point is marked
                    // as got. For example, three figures on a completed point all get IsGot true.
                    viewModel.ExploreFigureItems[index].IsGot = viewModel.IsComplete;
                    var item = o.GetComponent<ExploreFigureItem>();
                    item.SetViewModel(viewModel.ExploreFigureItems[index]);
                }, true);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            AudioManager.Instance.PlayAudio("click", false, null);
            // The click sound has already played by the time this check can stop the event.
            if (UserService.Instance.IsLiteLock(true))  return;
            this.Publish(new ClickPoiEvent {ItemType = ClickPoiType.Find, ItemId = this._ExploreId});
        }
    }
}
