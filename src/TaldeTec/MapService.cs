/*
 * Converts location fixes into map coordinates and works out which point of interest the user is
 * standing at, for each of four kinds: places, explore points, route sites and public places.
 * UpdateLocation converts a fix through LBSService and UnityMapPosService and updates the
 * near-center state. CheckPos then runs the four arrival checks. Each check picks the nearest
 * point under 15 metres and raises its change event only when that id differs from the stored one.
 * Assigning any of the four point lists also rebuilds the filtered voice-packet list handed to
 * LocationManager. Setup has to run before any list is assigned, because it creates the
 * dictionaries and voice lists that the setters and checks use. Arrival checks stay off until
 * Loaded has run.
 */
using FensaBex.Common;
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using DG.Tweening;
using uFrame.IOC;

namespace TaldeTec
{
    /// <summary>
    /// 与地图相关
    /// </summary>
    public class MapService : MapServiceBase
    {
        #region 成员变量
        /// <summary>
        /// Assigned in Setup, so it is null until Setup has run.
        /// </summary>
        public static MapService Instance;
        /// <summary>
        /// Until Loaded sets this, CheckPos runs no arrival checks, but it still records the latest
        /// position.
        /// </summary>
        private bool isLoaded = false;       // 场景地图是否加载完成了
        /// <summary>
        /// A point counts as reached only when its whole-metre distance is strictly below this
        /// value, so 14 m qualifies and 15 m does not.
        /// </summary>
        private const float ArriveMinDis = 15.0F;  //到达一个地点的最近距离
        /// <summary>
        /// Radius in metres used by GetNearbyCenter: a center distance above it, or the -1 returned
        /// outside the area, gives Unreachable.
        /// </summary>
        public float CenterAround = 1100;    //园区中心设置的范围值
        /// <summary>
        /// Overwritten on every IsUserPosInArea call with the pixel size of the map entry at
        /// CurMapLevel.
        /// </summary>
        private Vector2 mMapSize;
        #endregion

        #region 公开变量
        /// <summary>
        /// 当前地图层级
        /// </summary>
        public int CurMapLevel;

        /// <summary>
        /// 用户的真实经纬度映射到unity坐标
        /// </summary>
        public Vector2 UserMapPos { get; private set; }
        /// <summary>
        /// 用户的真实经纬度转换的坐标
        /// </summary>
        public Vector2 UserPos { get; private set; }
        /// <summary>
        /// Starts at (-100000, -100000). CheckPos runs the arrival checks only when the new
        /// position differs from this value, and then overwrites it.
        /// </summary>
        private Vector2 preUserMapPos = new Vector2(-100000, -100000);
        /// <summary>
        /// 当前地图区域id
        /// </summary>
        public int CurMapAreaId = 1;
        /// <summary>
        /// 当前地图与Unity坐标系的缩放比(按照地图最大z轴=18算)
        /// </summary>
        public float CurScale = 1.0F;
        /// <summary>
        /// 当前地图缩放值
        /// </summary>
        public float CurMapScale = 1.0F;
        /// <summary>
        /// 是否定位成功
        /// </summary>
        public bool IsLocationService { get; private set; }

        #endregion

        #region  私有变量
        private List<MapDto> mapDtos;
        private List<PlaceDto> placeDtos;
        private List<ExploreDto> exploreDtos;
        private List<LineSite> lineSiteDtos;
        private List<PublicPlaceDto> publicPlaceDtos;
        /// <summary>
        /// Full set of voice packets. The Set*Info methods only read it and never change it.
        /// </summary>
        private List<VoicePacketDto> voicePacketDtos;
        /// <summary>
        /// Filtered subset passed to LocationManager. Each Set*Info call removes its own packet
        /// kind and re-adds only the packets that match its new list, leaving the other kinds as
        /// they were.
        /// </summary>
        private List<VoicePacketDto> mobileVoicePacketDtos;
        /// <summary>
        /// Scratch maps, one per kind. Each Arrive* call clears its map and refills it with every
        /// candidate under ArriveMinDis and its distance, so a map holds only the latest pass.
        /// </summary>
        private Dictionary<ExploreDto, float> minDisPossByExplore;                //离用户位置的小于最小定位点的所有地标
        private Dictionary<PlaceDto, float> minDisPossByPlace;
        private Dictionary<LineSite, float> minDisPossByLineSite;
        private Dictionary<PublicPlaceDto, float> minDisPossByPublic;
        private DateTime preTime = DateTime.Now;        //上一次位置定时更新
        /// <summary>
        /// -1 means nothing reached. Each Check*Async compares its fresh result with the stored id,
        /// and Loaded resets all four ids to -1 on login.
        /// </summary>
        private int arrivePlaceId = -1;                 //上一条到达景点
        private int arriveExploreId = -1;                 //上一条到达探索
        private int arriveLineSiteId = -1;                 //上一条到达站点描述
        private int arrivePublicPlaceId = -1;                 //上一条到达公共点描述
        #endregion
        /// <summary>
        /// 当前到达景区，光过图情况
        /// </summary>
        [Inject] public MapInfoService MapInfoService { get; set; }

        /// <summary>
        /// 与位置相关的服务
        /// </summary>
        [Inject] public LBSService LBSService { get; set; }
        /// <summary>
        /// 与路线情况相关服务
        /// </summary>
        [Inject] public RouteService RouteService { get; set; }
        /// <summary>
        /// 与景点数据相关的服务
        /// </summary>
        [Inject] public PlaceService PlaceService { get; set; }
        /// <summary>
        ///与线路数据相关的服务
        /// </summary>
        [Inject] public LineService LineService { get; set; }

        /// <summary>
        ///与公共点相关的服务
        /// </summary>
        [Inject] public PublicPlaceService PublicPlaceService { get; set; }
        #region 进入景点和离开景点
        /// <summary>
        /// Raised from CheckArrivePlaceAsync with the old id first, then the new id. Either may be
        /// -1, meaning leaving to nothing or arriving from nothing.
        /// </summary>
        public event Action<int, int> OnStayPlaceChanged;//Action<离开景点id,进入景点id>
        /// <summary>
        /// Writable from outside. After a caller sets it, the next CheckPos raises the change event
        /// only if the recomputed id differs from the new value.
        /// </summary>
        public int ArrivePlaceId { get { return arrivePlaceId; } set { arrivePlaceId = value; } }

        public event Action<int, int> OnStayExploreChanged;//Action<离开探索id,进入探索id>
        public int ArriveExploreId { get { return arriveExploreId; } set { arriveExploreId = value; } }

        public event Action<int, int> OnStaySiteChanged;//Action<离开站点id,进入站点id>
        public int ArriveLineSiteId { get { return arriveLineSiteId; } set { arriveLineSiteId = value; } }

        public event Action<int, int> OnStayPublicChanged;//Action<离开公共点id,进入公共点id>
        public int ArrivePublicPlaceId { get { return arrivePublicPlaceId; } set { arrivePublicPlaceId = value; } }
        #endregion

        public List<MapDto> MapDtos
        {
            get { return mapDtos; }
            set
            {
                mapDtos = value;
            }
        }

        /// <summary>
        /// Assigning also runs SetPlaceInfo, so the voice-packet subset follows the new place list.
        /// </summary>
        public List<PlaceDto> PlaceDtos
        {
            get { return placeDtos; }
            set
            {
                placeDtos = value;
                SetPlaceInfo(value);
            }
        }

        public List<ExploreDto> ExploreDtos
        {
            get { return exploreDtos; }
            set
            {
                exploreDtos = value;
                SetExploreInfo(value);
            }
        }

        public List<LineSite> LineSiteDtos
        {
            get { return lineSiteDtos; }
            set
            {
                lineSiteDtos = value;
                SetLineSiteInfo(value);
            }
        }

        public List<PublicPlaceDto> PublicPlaceDtos
        {
            get { return publicPlaceDtos; }
            set
            {
                publicPlaceDtos = value;
                SetPublicPlaceInfo(value);
            }
        }

        /// <summary>
        /// Assigning this does not refresh mobileVoicePacketDtos. The subset is rebuilt only when
        /// one of the four point lists is assigned afterwards.
        /// </summary>
        public List<VoicePacketDto> VoicePacketDtos
        {
            get { return voicePacketDtos; }
            set { voicePacketDtos = value; }
        }
        #region 通知NearByCenter


        private float preDistance = -1;
        private NearbyCenterType nearByCenterType;
        /// <summary>
        /// The setter compares against the RouteStationCtrl controller's own nearbyCenterType, not
        /// against the field. Only when they differ does it store the value and send the
        /// nearByCenterType command, so repeating an equal value sends nothing.
        /// </summary>
        public NearbyCenterType NearByCenterType
        {
            get
            {
                return nearByCenterType;
            }
            set
            {
                if (CoreMgr.Instance.GetController<RouteStationCtrl>("RouteStationCtrl").nearbyCenterType != value)
                {
                    nearByCenterType = value;
                    CoreMgr.Instance.GetController<RouteStationCtrl>("RouteStationCtrl").ExecuteCommand("nearByCenterType", nearByCenterType);
                }
            }
        }
        private Vector2? centerLocation;
        /// <summary>
        /// 中心点坐标
        /// </summary>
        public Vector2? CenterLocation
        {
            get
            {
                // Every read recomputes the value from Vector2.zero at level 0, so anything stored
                // through the setter is replaced on the next read.
                centerLocation = UnityMapPosService.Instance.GetLatitudeAndLongitude(0, Vector2.zero);
                return centerLocation;
            }
            set
            {
                centerLocation = value;
            }
        }

        /// <summary>
        /// 计算定位点和参考点之间的距离
        /// </summary>
        /// <param name="locStr">需要计算的坐标</param>
        /// <returns>返回距离（以米为单位） -1表示用户不在园区内</returns>
        public int DistanceLocation(string locStr)
        {
            // Outside the area this returns -1 at once. Otherwise it refreshes UserPos from
            // UserMapPos as a side effect, parses locStr with ToVector2 and passes y before x for
            // both points to LBSService.GetDistance.
            if (!IsUserPosInArea())
            {
                return -1;
            }
            UserPos = UnityMapPosService.Instance.GetLatitudeAndLongitude(0, UserMapPos);
            Vector2? point = locStr.ToVector2();
            // The cast truncates, so 14.9 m becomes 14 and passes the strict test against
            // ArriveMinDis in the Arrive* methods.
            return (int)LBSService.GetDistance(UserPos.y, UserPos.x, point.Value.y, point.Value.x);
        }

        /// <summary>
        /// 获取中心点到用户的距离
        /// </summary>
        /// <returns></returns>
        public int DistanceCenterLocation()
        {
            if (!IsUserPosInArea())
            {
                return -1;
            }
            // Same steps as DistanceLocation, but the target is CenterLocation, which is
            // recomputed on this read.
            UserPos = UnityMapPosService.Instance.GetLatitudeAndLongitude(0, UserMapPos);
            Vector2? point = CenterLocation;
            return (int)LBSService.GetDistance(UserPos.y, UserPos.x, point.Value.y, point.Value.x);
        }
        #endregion
        #region 更新用户位置信息

        /// <summary>
        /// 更新位置的接口
        /// </summary>
        /// <param name="lng"></param>
        /// <param name="lat"></param>
        public void UpdateLocation(double lng = -1f, double lat = -1f)
        {
            // The -1 defaults go straight to LBSService.GetLastLocationInfo, which decides what
            // location to return. A zero-vector result counts as no fix and leaves all state
            // untouched.
            Debug.Log("lng:" + lng + "|" + "lat:" + lat);
            Vector2 location = this.LBSService.GetLastLocationInfo(lng, lat);
            if (location == Vector2.zero)
            {
                return;
            }
            // Set on the first usable fix. Nothing in this class clears it afterwards.
            IsLocationService = true;
            UserMapPos = UnityMapPosService.Instance.GetUnityMapPos(0, location.y, location.x);
            // Goes through the NearByCenterType setter, which notifies RouteStationCtrl only when
            // the state changes.
            NearByCenterType = GetNearbyCenter();
            CheckPos();
        }

        private void CheckPos()
        {
            // A zero position returns without updating preUserMapPos or preTime.
            if (UserMapPos == Vector2.zero)
            {
                return;
            }
            // The checks run only after Loaded and only when the position moved since the last
            // call, and each list is checked only if it has been assigned. The position is stored
            // even before loading, so a fix received before Loaded and unchanged afterwards
            // triggers no check.
            if (isLoaded && preUserMapPos != UserMapPos)
            {
                if (PlaceDtos != null)
                {
                    CheckArrivePlaceAsync();
                }
                if (ExploreDtos != null)
                {
                    CheckArriveExploreAsync();
                }
                if (LineSiteDtos != null)
                {
                    CheckArriveSiteAsync();
                }
                if (PublicPlaceDtos != null)
                {
                    CheckArrivePublicAsync();
                }
            }
            preUserMapPos = UserMapPos;
            preTime = DateTime.Now;
        }
        #endregion

        #region 判定是否到达地标

        /// <summary>
        /// 判断用户是否在园区区域内
        /// </summary>
        /// <returns></returns>
        public bool IsUserPosInArea()
        {
            // CurMapLevel must be a valid index into mapDtos. UserMapPos scaled by CurScale is
            // treated as pixels, and the test requires |x| ≤ width and |y| ≤ height: a box twice
            // the map size centred on the origin. For a 1000×800 map with CurScale 1, (-900, 500)
            // is inside and (1200, 0) is outside.
            if (mapDtos == null)
            {
                return false;
            }
            mMapSize = new Vector2(mapDtos[CurMapLevel].pixelWidth, mapDtos[CurMapLevel].pixelHeight);
            float pixelX = UserMapPos.x * CurScale;
            float pixelY = UserMapPos.y * CurScale;
            bool isInWidth = Mathf.Abs(pixelX) <= mMapSize.x;
            bool isInHeight = Mathf.Abs(pixelY) <= mMapSize.y;
            return isInWidth && isInHeight;
        }

        /// <summary>
        /// 获取当前NearBy通知类型，改变此类通知状态
        /// </summary>
        /// <returns></returns>
        public NearbyCenterType GetNearbyCenter()
        {
            // Starts as NoGps and keeps that value while no fix has been received.
            NearbyCenterType nearbyCenterNotice = NearbyCenterType.NoGps;
            if (IsLocationService)    //如果位置服务开启了
            {
                // 计算这个位置和参考点的距离
                int curDistance = DistanceCenterLocation();    //米
                if (curDistance < 0 || curDistance > CenterAround)
                {
                    nearbyCenterNotice = NearbyCenterType.Unreachable;
                }
                else
                {
                    // Trace from preDistance -1: a reading of 500 m gives JustArrived and the next
                    // reading of 600 m gives WithinRange. A step outside gives Unreachable and
                    // stores -1 or the large distance, so the next in-range reading gives
                    // JustArrived again.
                    if (preDistance < 0)
                    {
                        nearbyCenterNotice = NearbyCenterType.JustArrived;
                    }
                    else
                    {
                        if (preDistance < CenterAround)
                        {
                            nearbyCenterNotice = NearbyCenterType.WithinRange;
                        }
                        else
                        {
                            nearbyCenterNotice = NearbyCenterType.JustArrived;
                        }
                    }
                }
                // Stored even for -1 or out-of-range readings, which is what makes the next
                // in-range reading count as JustArrived.
                preDistance = curDistance;
            }
            // Keeps an earlier non-NoGps state instead of falling back to NoGps. This can only
            // happen while IsLocationService is false.
            if (NearByCenterType != NearbyCenterType.NoGps && nearbyCenterNotice == NearbyCenterType.NoGps)
            {
                return NearByCenterType;
            }
            return nearbyCenterNotice;
        }
        /// <summary>
        /// 检查是否停留在某个地方
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool CheckStayPoint(ArrivePoiType type, int checkId)
        {
            // Recomputes the current id for the requested kind instead of reading the stored
            // Arrive*Id. Explore points here include completed ones, unlike the CheckPos path. Any
            // other type leaves stayId at -1, so the result is true only when checkId is -1.
            int stayId = -1;
            switch (type)
            {
                case ArrivePoiType.PlacePoi:
                    stayId = ArrivePlace();
                    break;
                case ArrivePoiType.LineSite:
                    stayId = ArriveLineSite();
                    break;
                case ArrivePoiType.RouteServicePoi:
                    stayId = ArrivePublicPlace();
                    break;
                case ArrivePoiType.ARExplorePoi:
                    stayId = ArriveExplore(true);
                    break;
            }
            return stayId == checkId;
        }
        /// <summary>
        /// 判断到达地标逻辑（景点）
        /// </summary>
        private void CheckArrivePlaceAsync()
        {
            int stayId = ArrivePlace();
            // The event and UserEnterRouteEvent both carry the old id before ArrivePlaceId is
            // updated, so handlers still see the id being left.
            if (stayId != ArrivePlaceId)
            {
                //离开景点
                OnStayPlaceChanged?.Invoke(ArrivePlaceId, stayId);
                Debugger.Log($"离开景点ID = {ArrivePlaceId}, 到达景点ID = {stayId}");
                //到达景点
                UserEnterRouteEvent eventMsg = new UserEnterRouteEvent
                {
                    LeaveId = ArrivePlaceId,
                    ArriveId = stayId
                };
                Publish(eventMsg);
                ArrivePlaceId = stayId;
            }
        }

        /// <summary>
        /// 判断等到探索逻辑
        /// </summary>
        private void CheckArriveExploreAsync()
        {
            // Completed explore points are excluded here, so finishing one while standing on it
            // switches the id to -1 on the next move.
            int stayId = ArriveExplore(false);
            if (stayId != ArriveExploreId)
            {
                OnStayExploreChanged?.Invoke(ArriveExploreId, stayId);
                Debugger.Log($"离开探索ID = {ArriveExploreId}, 到达探索ID = {stayId}");
                ArriveExploreId = stayId;
            }
        }

        /// <summary>
        /// 判断到达地标逻辑（站点）
        /// </summary>
        private void CheckArriveSiteAsync()
        {
            int stayId = ArriveLineSite();

            if (stayId != ArriveLineSiteId)
            {
                OnStaySiteChanged?.Invoke(ArriveLineSiteId, stayId);
                Debugger.Log($"离开站点ID = {ArriveLineSiteId}, 到达站点ID = {stayId}");
                ArriveLineSiteId = stayId;
                // Only site changes notify RouteStationCtrl, passing the new id, which may be -1,
                // as the single argument.
                CoreMgr.Instance.GetController<RouteStationCtrl>("RouteStationCtrl").PostNotification("refreshRouteStaionNotice", new object[] { stayId });
            }
        }

        /// <summary>
        /// 判断到达地标逻辑（公共点）
        /// </summary>
        private void CheckArrivePublicAsync()
        {
            int stayId = ArrivePublicPlace();
            if (stayId != ArrivePublicPlaceId)
            {
                OnStayPublicChanged?.Invoke(ArrivePublicPlaceId, stayId);
                Debugger.Log($"离开公共点ID = {ArrivePublicPlaceId}, 到达公共点ID = {stayId}");
                ArrivePublicPlaceId = stayId;
            }
        }

        /// <summary>
        /// 将指定站点标记为已完成
        /// </summary>
        /// <param name="stay">站点id</param>
        public void RefreshlineSite(int stay)
        {
            // Marks only the first site with a matching tourism_site_id, and does nothing when
            // none matches. ArriveLineSite then skips that site, so the user is treated as leaving
            // it on the next check.
            for (int i = 0; i < LineSiteDtos.Count; i++)
            {
                if (LineSiteDtos[i].tourism_site_id == stay)
                {
                    LineSiteDtos[i].is_complete = true;
                    return;
                }
            }
        }

        /// <summary>
        /// 获取当前停留的景点
        /// </summary>
        /// <returns>返回景点信息，-1表示未停留景点</returns>
        private int ArrivePlace()
        {

            //是否在园区内
            if (!IsUserPosInArea())
            {
                return -1;
            }

            int id = -1;

            // Cleared on each call, so only this pass's candidates compete.
            minDisPossByPlace.Clear();
            if (PlaceDtos == null)
            {
                return -1;
            }

            // Each DistanceLocation call repeats the area check and refreshes UserPos.
            foreach (var placeDto in PlaceDtos)
            {
                int curDistance = DistanceLocation(placeDto.pos_in_unity_map);  //计算计算用户坐标和景点坐标的真实距离（米）
                // ContainsKey stops a place object that appears twice in the list from making Add
                // throw.
                if (curDistance < ArriveMinDis && !minDisPossByPlace.ContainsKey(placeDto))
                {
                    minDisPossByPlace.Add(placeDto, curDistance);
                }
            }

            //在所有的可能范围内找最小值
            float minValue = 1000000;
            PlaceDto possPlace = new PlaceDto();
            if (minDisPossByPlace.Count > 0)
            {
                // Keeps the strictly smallest distance, so on a tie the first entry in dictionary
                // order wins. Places at 12 m and 7 m leave the 7 m one.
                foreach (var pair in minDisPossByPlace)
                {
                    if (pair.Value < minValue)
                    {
                        minValue = pair.Value;     //到景点的最近距离
                        possPlace = pair.Key;      //最近距离所对应的景点对象
                    }
                }

                // possPlace starts as a fresh PlaceDto, so a result id of 0 is treated as no place
                // and -1 is returned.
                if (possPlace.id != 0)
                {
                    id = possPlace.id;
                }
            }
            return id;
        }


        /// <summary>
        /// 探索知识点算法
        /// </summary>
        /// <param name="includeComplete">是否包括已完成的探索AR</param>
        /// <returns></returns>
        private int ArriveExplore(bool includeComplete)
        {
            //是否在园区内
            if (!IsUserPosInArea())
            {
                return -1;
            }

            minDisPossByExplore.Clear();

            if (exploreDtos == null)
            {
                return -1;
            }
            // Fills minDisPossByExplore. With includeComplete true, completed points are
            // candidates too.
            NearbyAround(includeComplete);
            float minValue = 1000000;
            ExploreDto possExplore = null;
            if (minDisPossByExplore.Count > 0)
            {
                foreach (var possible in minDisPossByExplore)
                {
                    if (possible.Value < minValue)
                    {
                        minValue = possible.Value;
                        possExplore = possible.Key;
                    }
                }
            }

            // possExplore stays null when no candidate is under ArriveMinDis, which gives -1.
            if (possExplore != null)
            {
                return possExplore.id;
            }
            return -1;
        }

        /// <summary>
        /// 代表的是路线上计算距离的点位对象
        /// </summary>
        /// <returns></returns>
        private int ArriveLineSite()
        {
            //是否在园区内
            if (!IsUserPosInArea())
            {
                return -1;
            }

            int id = -1;

            minDisPossByLineSite.Clear();
            if (lineSiteDtos == null)
            {
                return -1;
            }

            foreach (var lineSite in LineSiteDtos)
            {
                // Completed sites are skipped, so a site marked by RefreshlineSite can no longer
                // be reached.
                if (lineSite.is_complete) continue;
                int curDistance = DistanceLocation(lineSite.pos_in_unity_map);  //计算计算用户坐标和站点坐标的真实距离（米）
                if (curDistance < ArriveMinDis && !minDisPossByLineSite.ContainsKey(lineSite))
                {
                    minDisPossByLineSite.Add(lineSite, curDistance);
                }
            }

            //在所有的可能范围内找最小值
            float minValue = 1000000;
            LineSite possSite = new LineSite();
            if (minDisPossByLineSite.Count > 0)
            {
                foreach (var pair in minDisPossByLineSite)
                {
                    if (pair.Value < minValue)
                    {
                        minValue = pair.Value;     //到景点的最近距离
                        possSite = pair.Key;      //最近距离所对应的景点对象
                    }
                }

                if (possSite != null)
                {
                    // Returns tourism_site_id, the same key that RefreshlineSite and
                    // SetLineSiteInfo match on.
                    id = possSite.tourism_site_id;
                }
            }
            return id;
        }

        /// <summary>
        /// 公共点
        /// </summary>
        /// <returns></returns>
        private int ArrivePublicPlace()
        {
            //是否在园区内
            if (!IsUserPosInArea())
            {
                return -1;
            }

            int id = -1;

            minDisPossByPublic.Clear();
            if (publicPlaceDtos == null)
            {
                return -1;
            }

            // Same nearest-under-ArriveMinDis selection as ArrivePlace, run over publicPlaceDtos.
            foreach (var publicPlaceDto in publicPlaceDtos)
            {
                int curDistance = DistanceLocation(publicPlaceDto.pos_in_unity_map);  //计算计算用户坐标和景点坐标的真实距离（米）
                if (curDistance < ArriveMinDis && !minDisPossByPublic.ContainsKey(publicPlaceDto))
                {
                    minDisPossByPublic.Add(publicPlaceDto, curDistance);
                }
            }

            //在所有的可能范围内找最小值
            float minValue = 1000000;
            PublicPlaceDto possPublicPlace = new PublicPlaceDto();
            if (minDisPossByPublic.Count > 0)
            {
                foreach (var pair in minDisPossByPublic)
                {
                    if (pair.Value < minValue)
                    {
                        minValue = pair.Value;     //到景点的最近距离
                        possPublicPlace = pair.Key;      //最近距离所对应的景点对象
                    }
                }

                if (possPublicPlace != null)
                {
                    id = possPublicPlace.id;
                }
            }
            return id;
        }
        /// <summary>
        /// 触发新的探索打卡点，重置所有的探索状态
        /// </summary>
        public void ClearAllExploreStatus()
        {
            // Resets every explore point and all its figures, after which the CheckPos path
            // considers every point again. Each explore's figures list must be non-null.
            if (exploreDtos == null)
            {
                return;
            }

            foreach (ExploreDto explore in exploreDtos)
            {
                explore.is_complete = false;
                foreach (FigureResultDto fDto in explore.figures)
                {
                    fDto.is_check = false;
                    fDto.is_obtain = false;
                }
            }
        }
        private void NearbyAround(bool isAll = false)
        {
            minDisPossByExplore.Clear();

            foreach (var explore in exploreDtos)
            {
                int curDistance = DistanceLocation(explore.pos_in_unity_map);
                // isAll lets completed points through; otherwise only incomplete points qualify.
                if (!explore.is_complete || isAll == true)
                {
                    if (curDistance < ArriveMinDis && !minDisPossByExplore.ContainsKey(explore))
                    {
                        minDisPossByExplore.Add(explore, curDistance);
                    }
                }
            }
        }
        #endregion
        #region

        //获取与GeoPoints信息匹配的音频GeoInfo信息
        public void SetPlaceInfo(List<PlaceDto> placeDtos)
        {
            // Writes the field directly rather than through the PlaceDtos setter, so this method
            // is not re-entered.
            this.placeDtos = placeDtos;

            // Drops the plain PlacePoi packets and keeps explore packets, then re-adds only the
            // place packets whose id matches a place in the new list.
            mobileVoicePacketDtos = mobileVoicePacketDtos.FindAll(p => p.type != ArrivePoiType.PlacePoi || p.is_explore);
            // A PlacePoi packet that is not flagged as explore is re-added only if its id matches
            // a place in the new list.
            for (int i = 0; i < VoicePacketDtos.Count; i++)
            {
                if (VoicePacketDtos[i].type == ArrivePoiType.PlacePoi && !VoicePacketDtos[i].is_explore)
                {
                    bool isSame = false;
                    for (int j = 0; j < this.placeDtos.Count; j++)
                    {
                        if (this.placeDtos[j].id == VoicePacketDtos[i].id)
                        {
                            isSame = true;
                            break;
                        }
                    }
                    if (isSame)
                    {
                        mobileVoicePacketDtos.Add(VoicePacketDtos[i]);
                    }
                }
            }

            // LocationManager receives the whole subset, including packets of the other kinds kept
            // from earlier calls.
            LocationManager.Instance.SetVoiceLocationInfo(mobileVoicePacketDtos);
        }
        public void SetExploreInfo(List<ExploreDto> exploreDtos)
        {
            this.exploreDtos = exploreDtos;
            // The reverse of SetPlaceInfo's filter: it drops PlacePoi packets flagged is_explore
            // and keeps the plain place packets.
            mobileVoicePacketDtos = mobileVoicePacketDtos.FindAll(p => p.type != ArrivePoiType.PlacePoi || !p.is_explore);
            for (int i = 0; i < VoicePacketDtos.Count; i++)
            {
                if (VoicePacketDtos[i].type == ArrivePoiType.PlacePoi)
                {
                    bool isSame = false;
                    for (int j = 0; j < exploreDtos.Count; j++)
                    {
                        // Matches on the packet's explore_id, not its id, and only for packets
                        // flagged is_explore.
                        if (exploreDtos[j].id == VoicePacketDtos[i].explore_id && VoicePacketDtos[i].is_explore == true)
                        {
                            isSame = true;
                            break;
                        }
                    }
                    if (isSame)
                    {
                        mobileVoicePacketDtos.Add(VoicePacketDtos[i]);
                    }
                }
            }
            LocationManager.Instance.SetVoiceLocationInfo(mobileVoicePacketDtos);
        }
        /// <summary>
        /// Because this is async void, the LineSiteDtos setter returns at the first await.
        /// mobileVoicePacketDtos is rebuilt only after GetChooseLine and GetChooseRouteStation have
        /// completed.
        /// </summary>
        public async void SetLineSiteInfo(List<LineSite> lineSiteDtos)
        {
            this.lineSiteDtos = lineSiteDtos;
            // Removal happens before the awaits, so until they finish the subset holds no site
            // packets.
            mobileVoicePacketDtos = mobileVoicePacketDtos.FindAll(p => p.type != ArrivePoiType.LineSite);
            if (LineService.HaveRouteLine)
            {
                MyLineDto lineDto = await LineService.GetChooseLine();
                if (lineDto != null)
                {
                    // Station sites are fetched only when a route line exists and a chosen line
                    // comes back.
                    StationSite[] stationSites = await CoreMgr.Instance.GetController<RouteStationCtrl>("RouteStationCtrl").LineService.GetChooseRouteStation();
                    LocationManager.Instance.SetStationSites(new List<StationSite>(stationSites));
                }
            }
            for (int i = 0; i < VoicePacketDtos.Count; i++)
            {
                if (VoicePacketDtos[i].type == ArrivePoiType.LineSite)
                {
                    bool isSame = false;
                    for (int j = 0; j < lineSiteDtos.Count; j++)
                    {
                        // Matches the packet id against tourism_site_id.
                        if (lineSiteDtos[j].tourism_site_id == VoicePacketDtos[i].id)
                        {
                            isSame = true;
                            break;
                        }
                    }
                    if (isSame)
                    {
                        mobileVoicePacketDtos.Add(VoicePacketDtos[i]);
                    }
                }
            }
            LocationManager.Instance.SetVoiceLocationInfo(mobileVoicePacketDtos);
        }
        public void SetPublicPlaceInfo(List<PublicPlaceDto> publicPlaceDtos)
        {
            this.publicPlaceDtos = publicPlaceDtos;

            // Handles RouteServicePoi packets, the type CheckStayPoint maps to public places.
            mobileVoicePacketDtos = mobileVoicePacketDtos.FindAll(p => p.type != ArrivePoiType.RouteServicePoi);
            for (int i = 0; i < VoicePacketDtos.Count; i++)
            {
                if (VoicePacketDtos[i].type == ArrivePoiType.RouteServicePoi)
                {
                    bool isSame = false;
                    for (int j = 0; j < publicPlaceDtos.Count; j++)
                    {
                        if (publicPlaceDtos[j].id == VoicePacketDtos[i].id)
                        {
                            isSame = true;
                            break;
                        }
                    }
                    if (isSame)
                    {
                        mobileVoicePacketDtos.Add(VoicePacketDtos[i]);
                    }
                }
            }

            LocationManager.Instance.SetVoiceLocationInfo(mobileVoicePacketDtos);
        }
        #endregion
        /// <summary>
        /// Creates the scratch dictionaries and both voice lists that the point-list setters and
        /// arrival checks rely on.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
            Instance = this;
            Input.compass.enabled = true;
            minDisPossByExplore = new Dictionary<ExploreDto, float>();
            minDisPossByPlace = new Dictionary<PlaceDto, float>();
            minDisPossByLineSite = new Dictionary<LineSite, float>();
            minDisPossByPublic = new Dictionary<PublicPlaceDto, float>();
            mobileVoicePacketDtos = new List<VoicePacketDto>();

            // Starts empty, so until it is reassigned every Set*Info call produces an empty
            // subset.
            VoicePacketDtos = new List<VoicePacketDto>();
        }
        #region 事件注册和注销
        /// <summary>
        /// 调用loaded，可以认为整个绑定工作结束了，且视图也加载完成了。
        /// </summary>
        public override void Loaded()
        {
            base.Loaded();
            // On each LoginEvent all four stored ids go back to -1, so the next point found is
            // reported as a fresh arrival. The fields are written directly, so no events are
            // raised.
            this.OnEvent<LoginEvent>().Subscribe(p =>
            {
                this.arriveExploreId = -1;
                this.arrivePlaceId = -1;
                this.arriveLineSiteId = -1;
                this.arrivePublicPlaceId = -1;
            });
            // Set last, which enables the arrival checks in CheckPos.
            isLoaded = true;
        }
        #endregion
    }
}
