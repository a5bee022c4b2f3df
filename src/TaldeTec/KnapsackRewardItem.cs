using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// One reward marker on PathKnapsacksView's progress bar: reward icon, claimed and claimable
    /// state, and the figure count that unlocks it. Tapping an unclaimed marker claims it when
    /// claimable, then shows the reward.
    /// </summary>
    public class KnapsackRewardItem : MonoBehaviour
    {
        [SerializeField] private GameObject _completedGo;
        [SerializeField] private GameObject _canGetGo;
        [SerializeField] private Image _reward;
        [SerializeField] private Text _numText;

        private SetmealProcessRewardViewModel _model;
        private FigureService _figureService;

        void Awake()
        {
            _figureService = uFrameKernel.Container.Resolve<FigureService>();
            EventTriggerListener.Get(gameObject).OnClick += async o =>
            {
                if (_model == null || _model.IsGot)
                {
                    return;
                }
                if (_model.CanReceive)
                {
                    var award = await _figureService.SetSetmealProcessComplete(_model.ProcessId);
                    if (award != null && award.isGot)
                    {
                        _model.IsGot = true;
                        _model.CanReceive = false;
                        SetData(_model);
                    }
                }
                GuiManager.Instance.Open<SetmealRewardGui>(_model.ItemNum, _model.Icon, _model.ProcessNum, _model.IsGot);
            };
        }

        /// <summary>
        /// Places the marker at Process (0..1) along its parent by anchoring it there, so 0.25
        /// sits a quarter of the way along the bar.
        /// </summary>
        public async void SetData(SetmealProcessRewardViewModel model)
        {
            _model = model;
            _completedGo.transform.localScale = model.IsGot ? Vector3.one : Vector3.zero;
            _canGetGo.transform.localScale = model.CanReceive ? Vector3.one : Vector3.zero;
            _numText.text = model.ProcessNum.ToString();

            var rect = GetComponent<RectTransform>();
            rect.anchorMin = new Vector2(model.Process, rect.anchorMin.y);
            rect.anchorMax = new Vector2(model.Process, rect.anchorMax.y);
            rect.anchoredPosition = new Vector2(0f, rect.anchoredPosition.y);

            if (!string.IsNullOrEmpty(model.Icon))
            {
                var icon = model.Icon;
                var texture = await AssetCacheService.Instance.LoadTexture2DFromServer(icon);
                // A later SetData may have given this pooled marker another reward meanwhile.
                if (_model == model && _model.Icon == icon)
                {
                    UnityUtils.ChangeImageSprite(_reward, texture);
                }
            }
        }
    }
}
