/*
 * Draws a place marker, either one place or a cluster of places, and turns clicks on it into map
 * moves. Init sets the place type so that the base class creates the PlaceState prefab, and does
 * so only once per component. InitData then refreshes the badge, the position and the name. A
 * non-null placeTogetherDto marks a cluster, and positions are scaled by the scale value passed to
 * Init.
 */
using System;
using System.Threading.Tasks;
using DG.Tweening;
using FensaBex.Common;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class ItemPlace : ItemPointBase
    {
        private MapControl mapControl;
        private PlaceItem data;
        private GameObject placeState;
        private float scale;
        private Text nameObj, nameTextObj;
        private GameObject togetherObj;
        private Text togetherNumObj;
        private Image noCompleteObj, completeObj;
        private GameObject exploreEffectObj, popCoverObj, unKnownObj;

        /// <summary>
        /// Only the first call creates the prefab and hooks the clicks. Later calls just swap data
        /// and redraw.
        /// </summary>
        public async Task Init(MapControl mapControl, PlaceItem data, float scale)
        {
            placeType = PlaceType.Place;
            this.mapControl = mapControl;
            this.data = data;
            this.scale = scale;
            if (placeState == null)
            {
                placeState = await CreateState();
                MyObj = placeState;
                InitRef();
                OnClick();
            }

            InitData();
        }

        public void InitRef()
        {
            GameObjectRef objectRef = placeState.GetComponent<GameObjectRef>();
            name = "PlaceItem";
            nameObj = objectRef["Name"].GetComponent<Text>();
            nameTextObj = objectRef["NameText"].GetComponent<Text>();
            togetherObj = objectRef["Together"];
            togetherNumObj = objectRef["TogetherNum"].GetComponent<Text>();
            completeObj = objectRef["Complete"].GetComponent<Image>();
        }

        public void InitData()
        {
            UpdateTogether();
            UpdatePos();
            UpdateNameTxt();
        }

        #region CLICK

        private void OnClick()
        {
            // Both handlers run on each click, and each returns early for the other kind of
            // marker, so only one of them acts.
            EventTriggerListener.Get(placeState).OnClickCallback += OnPlaceState;
            EventTriggerListener.Get(placeState).OnClickCallback += OnPlaceStateTogether;
        }

        private void OnPlaceStateTogether(GameObject obj)
        {
            if (noneClick || data.placeTogetherDto == null)
                return;
            // Zooms one level index below the cluster's next_scale_lvl. For example, 4 becomes 3.
            // The target is nextPosInUnityMapUI, or PosInUnityMapUI when that is empty, passed on
            // as a string without parsing.
            int next_scale_lvl = data.placeTogetherDto.next_scale_lvl - 1;
            string bottomLeft = data.placeTogetherDto.nextPosInUnityMapUI;
            string nextPos = string.IsNullOrEmpty(bottomLeft)? data.placeTogetherDto.PosInUnityMapUI:bottomLeft;
            mapControl.OnChangeScaleSlerp(next_scale_lvl, nextPos, PlaceType.Place, null);
        }

        private void OnPlaceState(GameObject obj)
        {
            if (noneClick || data.placeTogetherDto != null)
                return;
            // The map moves at the current level, and after that the Place click event is
            // published with the first place's id.
            OnLastTransform();
            int curmaplevel = MapService.Instance.CurMapLevel;
            mapControl.OnChangeScaleSlerp(curmaplevel, data.placeDto[0].PosInUnityMapUI, PlaceType.Place,
                data.placeDto[0]);
            MessageBrokerExtensions.Singer.PublishEvent(new ClickPoiEvent
            {
                ItemType = ClickPoiType.Place,
                ItemId = data.placeDto[0].id,
            });
        }

        #endregion

        #region Update
       
        private void UpdatePos()
        {
            if (IsTogether())
            {
                // The cluster count is written here as well as the position. UpdateTogether only
                // toggles the badge's visibility.
                togetherNumObj.text = data.placeDto.Count.ToString();
                //左下角的坐标位置
                string bottomLeft = data.placeTogetherDto.nextPosInUnityMapUI;
                Vector2? vec = (string.IsNullOrEmpty(bottomLeft)? data.placeTogetherDto.PosInUnityMapUI:bottomLeft).ToVector2();
                // For example, a map-UI position of (80, 40) with scale 2 gives a localPosition of
                // (160, 80). A null parse leaves the position unchanged.
                if (vec != null)
                    transform.localPosition = vec.Value * scale;
            }
            else
            {
                Vector2? vec = data.placeDto[0].PosInUnityMapUI.ToVector2();
                if (vec != null)
                    transform.localPosition = vec.Value * scale;
            }
        }

        private void UpdateNameTxt()
        {
            if (!IsTogether())
            {
                PlaceDto dto = data.placeDto[0];
                nameObj.text = dto.name;
                nameTextObj.text = dto.name;
            }
            else
            {
                nameObj.text = data.placeTogetherDto.name;
                nameTextObj.text = data.placeTogetherDto.name;
            }
        }

        private void UpdateTogether()
        {
            // The Complete image is shown only on single places and hidden on clusters.
            togetherObj.gameObject.SetActive(IsTogether());
            completeObj.gameObject.SetActive(!IsTogether());
        }
        #endregion
        #region Condition

        private bool IsTogether()
        {
            return data.placeTogetherDto != null;
        }

        #endregion
    }
}
