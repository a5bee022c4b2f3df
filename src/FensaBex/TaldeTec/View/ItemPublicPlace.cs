/*
 * Draws one public facility marker, using the PublicState prefab chosen through the Accommodation
 * place type. Init creates the prefab, looks up its parts and hooks the click only on the first
 * call. Every call then redraws the name, the icon, the position and the name frame. A click
 * brings the marker to the front, publishes a PublicPlace ClickPoiEvent and moves the map to the
 * facility.
 */
using System;
using System.Threading.Tasks;
using FensaBex.Common;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class ItemPublicPlace : ItemPointBase
    {
        private MapControl mapControl;
        private PublicItem data;
        private float scale;
        private GameObject publicState;
        private Text nameObj, siteNameObj;
        private Text nameTextObj;
        private Image completeObj;
        private GameObject frameObj, siteFrameObj;
        private int placeLevel;
        public int PlaceLevel => placeLevel;
        public int PlaceId => data.publicPlaceDto.id;
        public string ItemName => data.publicPlaceDto.name;

        /// <summary>
        /// Counts as enabled only once the prefab exists and is active itself.
        /// </summary>
        public bool IsEnable => publicState != null && publicState.activeSelf;


        public async Task Init(MapControl mapControl, PublicItem data, float scale, int level)
        {
            this.mapControl = mapControl;
            placeType = PlaceType.Accommodation;
            this.data = data;
            this.scale = scale;
            placeLevel = level;
            if (publicState == null)
            {
                publicState = await CreateState();
                MyObj = publicState;
                InitRef();
                OnClick();
            }

            InitData();
        }

        private void InitRef()
        {
            if (data.publicPlaceDto == null)
            {
                return;
            }
            GameObjectRef objectRef = publicState.GetComponent<GameObjectRef>();
            // The object name carries the facility type. For example, type 3 gives "PublicItem3".
            name = "PublicItem" + data.publicPlaceDto.type;
            nameObj = objectRef["Name"].GetComponent<Text>();
            siteNameObj = objectRef["SiteName"].GetComponent<Text>();
            nameTextObj = objectRef["NameText"].GetComponent<Text>();
            completeObj = objectRef["Complete"].GetComponent<Image>();
            frameObj = objectRef["FrameName"];
            siteFrameObj = objectRef["SiteFrameName"];
        }

        private void InitData()
        {
            UpdateNameTxt();
            UpdateIcon();
            UpdatePos();
            UpdateFrameNameBg();
        }

        #region click

        private void OnClick()
        {
            // Assigns the callback with = rather than +=, which replaces any earlier click
            // callback on this object.
            EventTriggerListener.Get(publicState).OnClickCallback = (go) =>
            {
                OnLastTransform();
                transform.GetChild(0).GetComponent<UIDepth>();
                MessageBrokerExtensions.Singer.PublishEvent(new ClickPoiEvent
                {
                    ItemType = ClickPoiType.PublicPlace,
                    ItemId = data.publicPlaceDto.id,
                });
                // The map moves at whatever level is current when the click happens, not at
                // placeLevel.
                int curmaplevel = MapService.Instance.CurMapLevel;
                mapControl.OnChangeScaleSlerp(curmaplevel, data.publicPlaceDto.PosInUnityMapUI, PlaceType.Accommodation,
                    data.publicPlaceDto);
            };
        }

        #endregion

        #region update

        private void UpdateIcon()
        {
            // The icon name comes from PlaceService.PublicPlaceStateMap, keyed by the type cast to
            // PublicPlaceType. It is applied to the first child of the Complete image, and the
            // step is skipped when the name is empty.
            string icon = PlaceService.PublicPlaceStateMap[(PublicPlaceType) data.publicPlaceDto.type];
            if (!string.IsNullOrEmpty(icon))
            {
                GameObject obj = completeObj.transform.GetChild(0).gameObject;
                SetIcon(obj.GetComponent<Image>(), icon);
            }
        }

        private void UpdateNameTxt()
        {
            siteNameObj.text = data.publicPlaceDto.name;
            nameObj.text = data.publicPlaceDto.name;
            nameTextObj.text = data.publicPlaceDto.name;
            // The extra name label appears only above level 1.
            nameTextObj.gameObject.SetActive(placeLevel > 1);
        }

        private void UpdatePos()
        {
            Vector2? vec = data.publicPlaceDto.PosInUnityMapUI.ToVector2();
            if (vec != null)
                transform.localPosition = vec.Value * scale;
        }

        private void UpdateFrameNameBg()
        {
            // Type 14 uses the site frame in place of the normal name frame. Both frames are
            // hidden by zero scale rather than SetActive, so they stay active.
            if (data.publicPlaceDto.type == 14)
            {
                frameObj.transform.localScale = Vector3.zero;
                siteFrameObj.transform.localScale = Vector3.one;
            }
            else
            {
                frameObj.transform.localScale = Vector3.one;
                siteFrameObj.transform.localScale = Vector3.zero;
            }
        }

        #endregion
    }
}
