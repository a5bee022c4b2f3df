/*
 * Renders one award entry from a OneAwardViewModel in either a box layout or an award layout.
 * SetViewModel stores the view model, shows the matching layout, fills its texts and, for awards,
 * downloads the icon and background through AssetCacheService. Awake's award-button handler reads
 * that stored view model: souvenirs open SouvenirUrl and other awards open UseAwardGui with it.
 * SetViewModel must therefore run before the award button is clicked. The box button's handler is
 * empty.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class OneAwardImage : OneAwardImageBase
    {
        [SerializeField, Header("Box")]
        private GameObject _boxBtnGo;

        [SerializeField]
        private GameObject _boxGo;

        [SerializeField]
        private Text _boxName;

        [SerializeField]
        private Text _boxSum;

        [SerializeField]
        private Text _boxIntro;


        [SerializeField, Header("Award")]
        private GameObject _awardBtnGo;

        [SerializeField]
        private GameObject _awardGo;

        [SerializeField]
        private Image _awardIcon;

        [SerializeField]
        private Image _awardBg;

        [SerializeField]
        private Text _awardTime;
        
        [SerializeField]
        private Text _awardName;
        
        [SerializeField]
        private Text _awardText;

        private OneAwardViewModel _viewModel;

        public override void Awake()
        {
            base.Awake();
            EventTriggerListener.Get(_boxBtnGo).OnClick += o =>
            {
                
            };
            
            EventTriggerListener.Get(_awardBtnGo).OnClick += o =>
            {
                if (_viewModel.IsSouvenir)
                {
                    Application.OpenURL(_viewModel.SouvenirUrl);
                }
                else
                {
                    GuiManager.Instance.Open<UseAwardGui>(_viewModel);
                }
            };
        }

        public async void SetViewModel(OneAwardViewModel vm)
        {
            _viewModel = vm;
            var type = (AwardType)vm.AwardType;
            // Layouts are hidden by scaling to zero rather than deactivating, so both stay active;
            // a Box shows the box at scale one and the award at zero, and every other type shows
            // the reverse.
            _boxGo.transform.localScale = type == AwardType.Box
                ? Vector3.one
                : Vector3.zero;
            _awardGo.transform.localScale = type != AwardType.Box
                ? Vector3.one
                : Vector3.zero;

            // The used / use-now label is set for every type, even though only the award layout is
            // visible for non-box entries.
            _awardText.text = vm.IsUse ? "已使用" : "立即使用";
 
            if (type == AwardType.Box)
            {
                _boxSum.text = vm.Sum;
                _boxName.text = vm.ItemName;
            }
            else
            {
                _awardTime.text = vm.Sum;
                _awardName.text = vm.ItemName;
                // ItemType 1 hides the icon, and any other value shows it.
                _awardIcon.gameObject.SetActive(!(vm.ItemType == 1));//1 优惠券
                // At the first await the method returns to its caller, so the texts appear before
                // the images. The two downloads run one after the other, and a null or empty URL
                // leaves the previous sprite in place.
                if (!string.IsNullOrEmpty(vm.ItemPicture))
                    _awardIcon.ChangeImageSprite(await AssetCacheService.Instance.LoadTexture2DFromServer(vm.ItemPicture));
                if (!string.IsNullOrEmpty(vm.AwardBg))
                    _awardBg.ChangeImageSprite(await AssetCacheService.Instance.LoadTexture2DFromServer(vm.AwardBg));
            }
        }
    }
}
