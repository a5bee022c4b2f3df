/*
 * Shows a public place with its name, its distance and its address. The direction button hides the
 * popup and publishes a MapDiretionEvent for that place.
 */
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class PoiDistanceView : PoiBaseView
    {
        private Text _placeName;
        private Text _placeIntro;

        private const string AddressStr = "{0}米|{1}";

        private PublicPlaceDto _data;

        public override void Init(GameObjectRef refs)
        {
            base.Init(refs);
            _placeName = refs["PlaceName"].GetComponent<Text>();
            _placeIntro = refs["PlaceIntroduction"].GetComponent<Text>();
            EventTriggerListener.Get(refs["DirBtn"]).OnClick += DirBtn;
        }

        public override void SetData(object[] datas)
        {
            _data = datas[0] as PublicPlaceDto;
            if (_data == null)
            {
                return;
            }
            _placeName.text = _data.name;

            // A distance above zero is put in front of the address: 120 with address A gives
            // "120米|A". Zero or less shows the address alone.
            int distance = MapService.Instance.DistanceLocation(_data.pos_in_unity_map);
            if (distance > 0)
            {
                _placeIntro.text = string.Format(AddressStr, distance, _data.address);
            }
            else
            {
                _placeIntro.text = _data.address;
            }
            base.SetData(datas);
        }

        private void DirBtn(GameObject obj)
        {
            // Uses the dto kept by the last SetData, so SetData must have succeeded before the
            // button is pressed.
            Close();
            Publish(new MapDiretionEvent() { PosMap = _data.pos_in_unity_map, PosName = _data.name });
        }
    }
}
