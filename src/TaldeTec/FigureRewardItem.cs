/*
 * A milestone reward marker on the collection progress bar. SetData places it along the bar at
 * condition_value out of the total figure count and shows the claimed and claimable marks. Tapping
 * an unclaimed marker first claims it through FigureService when it can be claimed, and then opens
 * the reward popup.
 */
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class FigureRewardItem : MonoBehaviour
    {
        [SerializeField]
        private GameObject _completedGo;
        [SerializeField]
        private GameObject _canGetGo;
        [SerializeField]
        private Image _reward;
        [SerializeField]
        private Text _numText;
        [SerializeField]
        private GameObject completePoint;

        private RectTransform _selfRectTransform;

        /// <summary>
        /// Bar width in anchored units. A condition_value of 3 out of 12 figures places the marker
        /// at x = 603 * 0.25 = 150.75.
        /// </summary>
        private const float ProcessFullSize = 603;
        private FigureService _figureService;
        
        private PackageAward packageAward;
        private int count;//图鉴数量
        void Awake()
        {
            _figureService = uFrameKernel.Container.Resolve<FigureService>();
            // The tap does nothing once isGot is true. The claim counts only if the result is
            // non-null with isGot set; receive_type then becomes IsGot and SetData redraws. The
            // popup opens in either case and receives isGot as it stands after the claim.
            EventTriggerListener.Get(gameObject).OnClick += async (o) =>
            {
                if (!packageAward.isGot)
                {
                    if (packageAward.canGet)
                    {
                        var re = await _figureService.SetSetmealProcessComplete(packageAward.package_award_id);
                        if (re != null && re.isGot)
                        {
                            packageAward.receive_type = ReceiveType.IsGot;
                            SetData(packageAward,count);
                        }
                    }
                    GuiManager.Instance.Open<SetmealRewardGui>(packageAward.awards[0].num,packageAward.awards[0].image,packageAward.condition_value,packageAward.isGot);
                }
                
            };
            _selfRectTransform = GetComponent<RectTransform>();
        }

        

        public void SetData(PackageAward award,int count)
        {
            packageAward = award;
            this.count = count;
            
            _completedGo.transform.localScale = award.isGot ? Vector3.one : Vector3.zero;
            _canGetGo.transform.localScale = award.canGet ? Vector3.one : Vector3.zero;
            // This mark follows receive_type equal to CanGet directly, while _canGetGo follows the
            // canGet property.
            completePoint.transform.localScale = award.receive_type == ReceiveType.CanGet? Vector3.one: Vector3.zero;
            _numText.text = award.condition_value.ToString();
            var rectTransform = _selfRectTransform;
            var pos = rectTransform.anchoredPosition;
            pos.x = ProcessFullSize * ((float)award.condition_value / count);
            _selfRectTransform.anchoredPosition = pos;
        }

        
    }
}
