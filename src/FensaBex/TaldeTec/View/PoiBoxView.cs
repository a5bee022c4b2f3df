/*
 * Shows a treasure-box point whose sprite and caption both depend on whether the explore record is
 * complete; the view becomes visible only after the sprite has loaded.
 */
using UnityEngine;
using FensaBex.Common;
using UnityEngine.UI;
using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    public class PoiBoxView : PoiBaseView
    {
        private Text _boxComplete;
        private Image _boxImage;

        private const string BoxBgCompleteName = "BoxBGComplete";
        private const string BoxBgNoCompleteName = "BoxBGNOComplete";
        private const string BoxCompleteTip = "一个被开过的宝箱";
        private const string BoxNoCompleteTip = "一个没有被开过的宝箱";

        public override void Init(GameObjectRef refs)
        {
            base.Init(refs);
            _boxImage = gameObject.GetComponent<Image>();
            _boxComplete = refs["PlaceIntroduction"].GetComponent<Text>();
        }

        /// <summary>
        /// Expects an ExploreDto first in parameter; anything else returns early and leaves the
        /// view hidden. Because of the await, the text and the visibility follow the icon load.
        /// </summary>
        public override async void SetData(object[] parameter)
        {
            var data = parameter[0] as ExploreDto;
            if (data == null)
            {
                return;
            }

            await ResourceUtils.ShowABIcon(_boxImage, data.is_complete ? BoxBgCompleteName : BoxBgNoCompleteName);
            _boxComplete.text = data.is_complete ? BoxCompleteTip : BoxNoCompleteTip;
            base.SetData(parameter);
        }
    }
}
