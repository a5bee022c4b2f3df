/*
 * Draws one explore point on the map, either a single point or a cluster of several points, and
 * reacts to clicks on it. Init creates the marker's prefab once and then always refreshes the
 * display through InitData. A click on a single marker is published as a ClickPoiEvent. Every
 * explore marker that ran Init handles that event in ClickEvent: the clicked marker plays its
 * selected animation and may move the map, while the others play their idle animation. A click on
 * a cluster zooms the map to the cluster's next scale level.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using FensaBex.Common;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// 探索景点
    /// </summary>
    public class ItemExplore : ItemPointBase
    {
        /// <summary>
        /// Receives the call to OnChangeScaleSlerp, which moves and zooms the map when a marker is
        /// clicked.
        /// </summary>
        private MapControl mapControl;
        private GameObject exploreState;
        /// <summary>
        /// Holds either one point in exploreDto[0] or a cluster, which is marked by a non-null
        /// exploreTogetherDto and lists its members in exploreDto.
        /// </summary>
        private ExploreItem data;
        private List<MapDto> mapDtos;
        private GameObject popCoverObj, completeObj;
        private Image unKnownObj, boxObj, areaIcon;
        private Text nameObj, nameTextObj;
        private GameObject togetherObj;
        private Text togetherNumObj;
        /// <summary>
        /// Serves as the index into mapDtos when scaling positions, and is compared with
        /// MapService.Instance.CurMapLevel to decide whether a click event applies to this marker.
        /// </summary>
        private int placeLevel;
        private int selectRouteId, selectExploreId;
        private bool isAround;
        private Timer timer;
        /// <summary>
        /// Holds the single point being shown. UpdatePos sets it only for non-cluster markers, and
        /// the later Update methods read it only after an IsTogether check.
        /// </summary>
        private ExploreDto exploreDto;
        private Animator themeComplete, themeImComplete;
        private GameObject themeRoot;

        public async Task Init(MapControl mapControl, ExploreItem data, List<MapDto> mapDtos, int placeLevel,
            int selectRouteId, int selectExploreId, bool isAround)
        {
            // Must be set before CreateState, because the base class picks the prefab name from
            // placeType.
            placeType = data.placeType;
            this.mapControl = mapControl;
            this.data = data;
            this.mapDtos = new List<MapDto>();
            this.mapDtos = mapDtos;
            this.placeLevel = placeLevel;
            this.selectRouteId = selectRouteId;
            this.selectExploreId = selectExploreId;
            this.isAround = isAround;
            // Runs only on the first Init, so the prefab, the reference lookup, the click hooks
            // and the subscription are each made once. A later Init only stores the new data and
            // redraws it.
            if (exploreState == null)
            {
                exploreState = await CreateState();
                exploreState.SetActive(true);
                MyObj = exploreState;
                InitRef();
                OnClick();
                // The subscription is disposed when the marker is destroyed.
                MessageBrokerExtensions.Singer.ReceiveEvent<ClickPoiEvent>().Subscribe(ClickEvent).AddTo(this);
            }
            // Placed outside the guard so a re-Init with new data refreshes the same prefab.
            InitData();
        }

        /// <summary>
        /// Handles every ClickPoiEvent, including events raised by other markers. Only a Find event
        /// whose level matches placeLevel and whose ItemId equals this marker's first point id
        /// selects this marker. Any other event, such as a Place click or a Find click on another
        /// point, falls through to ClickImExplore.
        /// </summary>
        private void ClickEvent(ClickPoiEvent evt)
        {
            if (evt.ItemType == ClickPoiType.Find)
            {
                if (MapService.Instance.CurMapLevel == placeLevel)
                {
                    if (evt.ItemId == data.exploreDto[0].id)
                    {
                        ClickExplore();    
                    }
                    else
                    {
                        ClickImExplore();
                    }
                }
                else
                {
                    ClickImExplore();
                }
               
            }
            else
            {
                ClickImExplore();
            }
        }

        private void InitRef()
        {
            GameObjectRef objectRef = exploreState.GetComponent<GameObjectRef>();
            name = "ExploreItem";
            nameObj = objectRef["Name"].GetComponent<Text>();
            nameTextObj = objectRef["NameText"].GetComponent<Text>();
            togetherObj = objectRef["Together"];
            togetherNumObj = objectRef["TogetherNum"].GetComponent<Text>();
            completeObj = objectRef["Complete"].gameObject;
            unKnownObj = objectRef["UnKnown"].GetComponent<Image>();
            areaIcon = objectRef["AreaIcon"].GetComponent<Image>();
            boxObj = objectRef["Box"].GetComponent<Image>();
            themeRoot = objectRef["ThemeEffect"];
            themeComplete = objectRef["lx_zx_yts"].GetComponent<Animator>();
            themeImComplete = objectRef["lx_zx_wts"].GetComponent<Animator>();
        }

        /// <summary>
        /// UpdatePos must run first, because for single markers it assigns exploreDto, which
        /// UpdateNameTxt, UpdateComplete, UpdateAreaIcon and UpdateBox then read.
        /// </summary>
        public void InitData()
        {
            UpdatePos();
            UpdateTogether();
            UpdateNameTxt();
            UpdateComplete();
            UpdateAreaIcon();
            UpdateBox();
        }

        protected override void OnDestroy()
        {
            // Any timer still borrowed goes back to TimerManager, so its callbacks no longer point
            // at this destroyed marker.
            base.OnDestroy();
            if (timer != null)
            {
                TimerManager.Instance.ReturnTimer(timer);
                timer = null;
            }
        }

        private void OnClick()
        {
            // Both handlers run on every click, and each returns early for the wrong kind of
            // marker. OnExploreState acts only for single markers and OnExploreStateTogether acts
            // only for clusters.
            EventTriggerListener.Get(exploreState).OnClickCallback += OnExploreState;
            EventTriggerListener.Get(exploreState).OnClickCallback += OnExploreStateTogether;
        }

        private void UpdatePos()
        {
            if (!IsTogether())
            {
                exploreDto = data.exploreDto[0];
                // The point's map-UI position is multiplied by the current level's mProportion.
                // For example, (100, 200) with mProportion 0.5 gives a localPosition of (50, 100).
                // If ToVector2 returns null, the position is left unchanged.
                Vector2? vec2 = exploreDto.PosInUnityMapUI.ToVector2();
                if (vec2 != null)
                    transform.localPosition = vec2.Value * mapDtos[placeLevel].mProportion;
            }
            else
            {
                //左下角的坐标位置
                string bottomLeft = data.exploreTogetherDto.nextPosInUnityMapUI;
                // A cluster is placed at nextPosInUnityMapUI when that string is non-empty, and at
                // PosInUnityMapUI otherwise.
                Vector2? vec=( (string.IsNullOrEmpty(bottomLeft)? data.exploreTogetherDto.PosInUnityMapUI:bottomLeft)).ToVector2();
                if (vec != null)
                    transform.localPosition = vec.Value * mapDtos[placeLevel].mProportion;
            }
        }

        private void UpdateTogether()
        {
            // The Together badge is shown for clusters and hidden otherwise.
            togetherObj.SetActive(IsTogether());
            if (IsTogether())
            {
                // The badge shows how many explore points the cluster holds.
                togetherNumObj.text = data.exploreDto.Count.ToString();
            }
        }

        private void UpdateNameTxt()
        {
            if (!IsTogether())
            {
                nameObj.text = exploreDto.name;
                nameTextObj.text = exploreDto.name;
                // The second name label is shown only when placeLevel is above 1. For clusters its
                // active state is left unchanged.
                nameTextObj.gameObject.SetActive(placeLevel > 1);
            }
            else
            {
                nameObj.text = data.exploreTogetherDto.name;
                nameTextObj.text = data.exploreTogetherDto.name;
            }
        }

        private void UpdateComplete()
        {
            // The theme root is always switched on. For single, non-LuckBox markers, exactly one
            // of the two animators is active, chosen by is_complete. For clusters and LuckBox
            // points the animators keep their previous state.
            themeRoot.SetActive(true);
            if (!IsTogether() && NoBoxEvent(exploreDto))
            {
                bool complete = IsComplete(exploreDto);
                themeComplete.gameObject.SetActive(complete);
                themeImComplete.gameObject.SetActive(!complete);
            }
        }

        private void UpdateAreaIcon()
        {
            // The extra icon appears only on a single, non-LuckBox point whose otherPlaceType is
            // not Find. Every other marker hides it.
            if (!IsTogether() && NoBoxEvent(exploreDto))
            {
                areaIcon.gameObject.SetActive(IsMerge());
                if (IsMerge())
                {
                    string icon = "", noicon = "";
                    // Each case picks a pair of texture names, one for completed and one for not
                    // completed. Accommodation and Traffic refine the pair by otherPublicType. For
                    // example, Traffic with Steamer on an incomplete point loads "Tip_Steamer_No".
                    switch (data.otherPlaceType)
                    {
                        case PlaceType.Place:
                            icon = "Tip_Place";
                            noicon = "Tip_Place_No";
                            break;
                        case PlaceType.Accommodation:
                            if (data.otherPublicType == PublicPlaceType.PortableBattery)
                            {
                                icon = "Tip_PortableBattery";
                                noicon = "Tip_PortableBattery_No";
                            }
                            else if (data.otherPublicType == PublicPlaceType.Pram)
                            {
                                icon = "Tip_Pram";
                                noicon = "Tip_Pram_No";
                            }
                            else if (data.otherPublicType == PublicPlaceType.Umbrella)
                            {
                                icon = "Tip_Umbrella";
                                noicon = "Tip_Umbrella_No";
                            }
                            else
                            {
                                icon = "Tip_Tenancy";
                                noicon = "Tip_Tenancy_No";
                            }

                            break;
                        case PlaceType.Toilet:
                            icon = "Tip_Toilet";
                            noicon = "Tip_Toilet_No";
                            break;
                        case PlaceType.Traffic:
                            if (data.otherPublicType == PublicPlaceType.Powercar)
                            {
                                icon = "Tip_Powercar";
                                noicon = "Tip_Powercar_No";
                            }
                            else if (data.otherPublicType == PublicPlaceType.Steamer)
                            {
                                icon = "Tip_Steamer";
                                noicon = "Tip_Steamer_No";
                            }
                            else
                            {
                                icon = "Tip_Traffic";
                                noicon = "Tip_Traffic_No";
                            }

                            break;
                        case PlaceType.Hot:
                            icon = "Tip_Photo";
                            noicon = "Tip_Photo_No";
                            break;
                        case PlaceType.Cate:
                            icon = "Tip_Online";
                            noicon = "Tip_Online_No";
                            break;
                        case PlaceType.AoKe:
                            icon = "AoKe";
                            noicon = "AoKe_No";
                            break;
                    }

                    // SetIcon loads the texture asynchronously, so the icon appears once loading
                    // finishes.
                    SetIcon(areaIcon, (IsComplete(exploreDto) ? icon : noicon));
                }
            }
            else
            {
                areaIcon.gameObject.SetActive(false);
            }
        }
        
        /// <summary>
        /// A single LuckBox point shows the box image, with a completed or not-completed texture,
        /// in place of the Complete object. Other single points show Complete, and clusters hide
        /// both.
        /// </summary>
        private void UpdateBox()
        {
            if (!IsTogether())
            {
                bool nobox = NoBoxEvent(exploreDto);
                boxObj.gameObject.SetActive(!nobox);
                completeObj.gameObject.SetActive(nobox);
                if (!nobox)
                {
                    SetIcon(boxObj, IsComplete(exploreDto) ? "BoxComplete" : "BoxNoComplete");
                }
            }
            else
            {
                boxObj.gameObject.SetActive(false);
                completeObj.gameObject.SetActive(false);
            }
        }

        #region CLICK

        /// <summary>
        /// 多个聚合点
        /// </summary>
        /// <param name="obj"></param>
        private void OnExploreStateTogether(GameObject obj)
        {
            if (noneClick || data.exploreTogetherDto == null) return; //屏蔽
            // The cluster's next_scale_lvl is one higher than the level index used here. For
            // example, next_scale_lvl 3 gives level 2, which both indexes mapDtos and is passed to
            // OnChangeScaleSlerp.
            int next_scale_lvl = data.exploreTogetherDto.next_scale_lvl - 1;
            ExploreDto curdto = null;
            //是否选中探索点
            for (int i = 0; i < data.exploreDto.Count; i++)
            {
                // Looks for the selected explore point among the cluster's members, and accepts it
                // only if it is not yet complete.
                if (selectExploreId == data.exploreDto[i].id && !data.exploreDto[i].is_complete)
                {
                    curdto = data.exploreDto[i];
                    break;
                }
            }
            //没有
            if (curdto == null)
            {
                string bottom = data.exploreTogetherDto.nextPosInUnityMapUI;
                // With no such member, the map zooms to the cluster's own position, using the same
                // fallback as UpdatePos. The position is rebuilt as "x,y" from the parsed vector.
                string nextPos = string.IsNullOrEmpty(bottom) ? data.exploreTogetherDto.PosInUnityMapUI : bottom;
                Vector2? vec = nextPos.ToVector2();
                nextPos = $"{vec.Value.x},{vec.Value.y}";
                mapControl.OnChangeScaleSlerp(next_scale_lvl, nextPos, PlaceType.Find, null);
            }
            else
            {
                Vector2? vec = curdto.PosInUnityMapUI.ToVector2();
                // The target is the selected member's position divided by the target level's
                // mProportion. For example, (300, 150) with mProportion 1.5 gives "200,100".
                string nextPos = $"{vec.Value.x / mapDtos[next_scale_lvl].mProportion},{vec.Value.y / mapDtos[next_scale_lvl].mProportion}";
                mapControl.OnChangeScaleSlerp(next_scale_lvl, nextPos, PlaceType.Find, null);
                // popCoverObj is never assigned in this class, so it is only hidden when set.
                if (popCoverObj != null)
                    popCoverObj.SetActive(false);
            }
        }

        /// <summary>
        /// 点击单个景点
        /// </summary>
        /// <param name="obj"></param>
        private void OnExploreState(GameObject obj)
        {
            // Clusters are handled only by OnExploreStateTogether.
            if (data.exploreTogetherDto != null) //已经有聚合点
                return;
            // Brings this marker to the front before announcing the click. The event then comes
            // back through ClickEvent on every subscribed explore marker, including this one.
            OnLastTransform();
            MessageBrokerExtensions.Singer.PublishEvent(new ClickPoiEvent
            {
                ItemType = ClickPoiType.Find,
                ItemId = data.exploreDto[0].id,
            });
        }

        private void ClickExplore()
        {
            if (noneClick)
            {
                return;
            }
            // The animations play only for single, non-LuckBox markers. The Unity null checks also
            // skip animators that were destroyed, and isActiveAndEnabled skips the one hidden by
            // UpdateComplete.
            if (!IsTogether() && NoBoxEvent(exploreDto))
            {
                if (themeComplete && themeComplete.isActiveAndEnabled)
                {
                    themeComplete.Play("lx_sq_yts2");
                }

                if (themeImComplete && themeImComplete.isActiveAndEnabled)
                {
                    themeImComplete.Play("lx_sq_wts2");
                }
            }
            
            int curmaplevel = MapService.Instance.CurMapLevel;
            Vector2? vec = data.exploreDto[0].PosInUnityMapUI.ToVector2();
            string pos = $"{vec.Value.x},{vec.Value.y}";
            // The map moves to the point at the current level, except when it is the selected
            // explore point and still incomplete.
            if (selectExploreId != data.exploreDto[0].id || data.exploreDto[0].is_complete)
            {
                mapControl.OnChangeScaleSlerp(curmaplevel, pos, PlaceType.Find, data.exploreDto[0], data);    
            }
        }
        
        private void ClickImExplore()
        {
            if (noneClick)
            {
                return;
            }
            // Plays the alternative states on the same two animators and does not move the map.
            if (!IsTogether() && NoBoxEvent(exploreDto))
            {
                if (themeComplete && themeComplete.isActiveAndEnabled)
                {
                    themeComplete.Play("lx_sq_yts1");
                }

                if (themeImComplete && themeImComplete.isActiveAndEnabled)
                {
                    themeImComplete.Play("lx_sq_wts1");
                }
            }
        }
        #endregion

        #region 条件判断

        private bool IconActice(ExploreDto data, Image img)
        {
            return true;
        }

        ///<summary>
        ///是否是聚合连接点
        /// </summary>
        private bool IsTogether()
        {
            // A marker counts as a cluster exactly when exploreTogetherDto is present. Everything
            // else treats exploreDto[0] as the single point.
            return data.exploreTogetherDto != null;
        }

        private static bool NoBoxEvent(ExploreDto exploreDto)
        {
            // Returns true for every explore type except LuckBox.
            return exploreDto.type != ExploreType.LuckBox;
        }

        private bool IsComplete(ExploreDto exploreDto)
        {
            return exploreDto.is_complete;
        }

        private bool IsMerge()
        {
            // Returns true whenever otherPlaceType is anything other than Find, which turns on the
            // extra area icon in UpdateAreaIcon.
            return data.otherPlaceType != PlaceType.Find;
        }
        //是否选中探索点
        private bool SelectExploreComplete(ExploreDto exploreDto)
        {
            return !exploreDto.is_complete && selectExploreId == exploreDto.id;
        }

        public bool PopCoverObjActice()
        {
            return popCoverObj.activeSelf;
        }

        private void DoSequence()
        {
            if (timer != null)
            {
                TimerManager.Instance.ReturnTimer(timer);
                timer = null;
            }

            timer = TimerManager.Instance.BorrowTimer(1.2F, 5);
            timer.onTimer += OnTimer;
            timer.onTimerComplete += () =>
            {
                if (timer != null)
                {
                    timer.ResetPlay();
                }
            };
            timer.Play();
        }

        private void OnTimer()
        {
            if (timer.count <= 3)
            {
                if (popCoverObj != null)
                {
                    DOTween.Sequence()
                        .Append(popCoverObj.transform.DORotateQuaternion(Quaternion.Euler(0, 0, 15), .3F))
                        .Append(popCoverObj.transform.DORotateQuaternion(Quaternion.Euler(0, 0, -15), .6F))
                        .Append(popCoverObj.transform.DORotateQuaternion(Quaternion.Euler(0, 0, 0), .3F));
                }
            }
        }
        //是否有未完成的景点
        private bool TogetherHasComplete()
        {
            bool next = false;
            for (int i = 0; i < data.exploreDto.Count; i++)
            {
                if (selectExploreId == data.exploreDto[i].id && !data.exploreDto[i].is_complete)
                {
                    next = true;
                    break;
                }
            }

            return next;
        }

        #endregion
    }
}
