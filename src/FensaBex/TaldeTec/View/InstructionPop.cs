/*
 * Shows a point-of-interest popup that follows a spot on a map and hosts one cached view per
 * PoiWinType. Each public Set... method checks its DTO and calls OpenPoiView. OpenPoiView closes
 * the last shown view, then creates or reuses the view for the DTO's poi_win_type, and the Set...
 * method hands the DTO to that view's SetData. Update keeps the popup at MapPos on GoMap while
 * MapPos is set. OnCheckClickTarget, hooked to each created view, clears MapPos and hides
 * everything when a click misses the target.
 */
using FensaBex.Common;
using TaldeTec;
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.Kernel;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    public class InstructionPop : uFrameComponent
    {
        /// <summary>
        /// Multiplies MapPos before Update turns it into a world position.
        /// </summary>
        public float Scale
        {
            get; set;
        }

        /// <summary>
        /// Each view is created once per PoiWinType and then reused, so SetData on a view
        /// overwrites whatever its last use left.
        /// </summary>
        private readonly Dictionary<PoiWinType, PoiBaseView> _poiViewcache = new Dictionary<PoiWinType, PoiBaseView>();

        /// <summary>
        /// Remembers which cached view to close on the next open or on ClosePoiView.
        /// </summary>
        private PoiWinType _lastPoiRealType = PoiWinType.None;

        /// <summary>
        /// Null stops Update from moving the popup.
        /// </summary>
        public Vector2? MapPos;

        public GameObject GoMap;

        /// <summary>
        /// 打开POI窗口
        /// </summary>
        private async Task<PoiBaseView> OpenPoiView(PlaceType type, PoiWinType poiWinType, bool noneClick=false)
        {
            // Closing the previous view first keeps only one view shown at a time.
            if (_lastPoiRealType != PoiWinType.None && _poiViewcache.ContainsKey(_lastPoiRealType))
            {
                _poiViewcache[_lastPoiRealType].Close();
            }


            if (!_poiViewcache.ContainsKey(poiWinType))
            {
                PoiBaseView poiView = null;
                var parent =gameObject.transform;
                // Values outside these five cases leave poiView null, so nothing is cached and the
                // method returns null, which callers skip with ?.
                switch (poiWinType)
                {
                    case PoiWinType.Place:
                        poiView = await GuiManager.Instance.CreateUIGameObject<PoiPlaceView>(parent);
                        break;
                    case PoiWinType.Distance:
                        poiView = await GuiManager.Instance.CreateUIGameObject<PoiDistanceView>(parent);
                        break;
                    case PoiWinType.Find:
                        poiView  = await GuiManager.Instance.CreateUIGameObject<PoiExploreView>(parent);
                        break;
                    case PoiWinType.Box:
                        poiView = await GuiManager.Instance.CreateUIGameObject<PoiBoxView>(parent);
                        break;
                    case PoiWinType.Site:
                        poiView = await GuiManager.Instance.CreateUIGameObject<PoiSiteView>(parent);
                        break;
                }

                // Checked again after the await because an overlapping call from another async
                // void Set... method may have cached this type in the meantime, and Dictionary.Add
                // would throw on the duplicate key.
                if (poiView != null && !_poiViewcache.ContainsKey(poiWinType))
                {
                    poiView.Init(poiView.GetComponent<GameObjectRef>());
                    poiView.EtCheckClickTarget.OnHitTarget += OnCheckClickTarget;
                    _poiViewcache.Add(poiWinType, poiView);
                }
            }
            if (_poiViewcache.ContainsKey(poiWinType)&&_poiViewcache[poiWinType]!=null)
            {
                _lastPoiRealType = poiWinType;
                // PlaceType and NoneClick are set before the caller's SetData, and PoiPlaceView
                // reads PlaceType to decide which DTO type it was given.
                _poiViewcache[poiWinType].PlaceType = type;
                _poiViewcache[poiWinType].NoneClick = noneClick;
                return _poiViewcache[poiWinType];
            }
            return null;
        }
        /// <summary>
        /// 关闭POI窗口
        /// </summary>
        private void ClosePoiView()
        {
            if (_poiViewcache.ContainsKey(_lastPoiRealType))
            {
                _poiViewcache[_lastPoiRealType].Close();
            }
        }

        public async void SetPlace(PlaceDto placeDto,bool noneClick = false)
        {
            if (placeDto == null) return;

            var poiView = await OpenPoiView(PlaceType.Place, (PoiWinType)placeDto.poi_win_type,noneClick);
            poiView?.SetData(placeDto);
        }

        public async void SetPublicPlaceData(PlaceType type, PublicPlaceDto publicPlace, bool noneClick = false)
        {
            if (publicPlace == null) return;
            var poiView = await OpenPoiView(type, (PoiWinType)publicPlace.poi_win_type, noneClick);
            poiView?.SetData(publicPlace);
        }

        public async void  SetExploreItemData(ExploreDto exploreDto, ExploreItem exploreItem, bool noneClick = false)
        {
            if (exploreDto == null) return;
            var poiView = await OpenPoiView(PlaceType.Find, (PoiWinType) exploreDto.poi_win_type,noneClick);
            poiView?.SetData(exploreDto, exploreItem);
        }

        public async void SetSiteItemData(LineSite lineSite, bool noneClick = false)
        {
            if (lineSite == null) return;
           var poiView = await OpenPoiView(PlaceType.Site, (PoiWinType) lineSite.poi_win_type, noneClick);
           poiView?.SetData(lineSite);
        }

        void Update()
        {
            if (MapPos == null)
                return;
            // Example: MapPos (2, 3) with Scale 1.5 becomes local point (3, 4.5, 0) on GoMap,
            // which is turned into world space and then moved 10 units along negative z.
            transform.position = GoMap.transform.TransformPoint(MapPos.Value * Scale) + (Vector3.forward * -10f);
        }

        #region 点击地图上的标记弹出提示框
        /// <summary>
        /// 此处处理特殊情况，就是弹出提示框的时候点击地图上的标记，
        /// 地图上的标记会标记为可点击，但此时地图上的标记不可点击
        /// </summary>
        /// <param name="click"></param>
        private void OnCheckClickTarget(bool click)
        {
            // A hit is ignored; a miss stops following the map, closes the view and hides the
            // popup.
            if (click) return;
            MapPos = null;
            ClosePoiView();
            gameObject.SetActive(false);
        }
        /// <summary>
        /// 点击其它UI
        /// </summary>
        /// <param name="active"></param>
        private void OnHitOutTarget(bool active)
        {
            if (active)
            {
                ClosePoiView();
                gameObject.SetActive(false);
            }
        }
        #endregion
    }
}
