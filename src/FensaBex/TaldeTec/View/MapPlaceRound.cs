/*
 * Draws walking directions and preset route lines on the map. Awake resolves the marker objects,
 * the line drawer and the LineService; InitData then links the MapControl and MapPointScale and
 * subscribes once to three kernel events. A MapDiretionEvent checks the nearby-center state and
 * runs GetDiretion, which reads the current GPS and calls MoveDiretion. MoveDiretion requests a
 * route, decodes the polyline into map positions, hands them to DrawLineByImage, shows the start
 * and end markers, and zooms and pans the map to their midpoint. A DiretionHintEvent with IsOpen
 * false hides the markers, an OpenRouteLineEvent draws a route line, and Update rescales the
 * markers and the direction layer every frame.
 */
using FensaBex.Common;
using System.Collections.Generic;
using TaldeTec;
using UnityEngine;
using uFrame.IOC;
using System.Threading.Tasks;
using DG.Tweening;
using System;
using UniRx;
using uFrame.Kernel;

namespace FensaBex.TaldeTec.View
{
    public class MapPlaceRound : uFrameComponent
    {
        private Transform direction;
        private GameObject startPos;
        private GameObject endPos;
        private Vector2 startVector2;
        private Vector2 endVector2;
        private DrawLineByImage drawLineByImage;
        private DirectionPos directionPos;
        private MapControl mapControl;
        private MapPointScale mapPointScale;
        private Transform routeLine;
        private LineService lineService;
        /// <summary>
        /// Set on the first InitData so the three event subscriptions below are created only once.
        /// </summary>
        private bool eventsSet;
        private string strLoc;
        /// <summary>
        /// Route line scale used while the map is at level 0; other levels use Vector3.one.
        /// </summary>
        private readonly Vector3 routeLineStart= new Vector3(1.02f,1.02f,0);

        public override void KernelLoaded()
        {
            base.KernelLoaded();
        }

        public void Awake()
        {
            var canvas = GetComponent<GameObjectRef>();
            lineService = uFrameKernel.Container.Resolve<LineService>();
            direction = canvas["Direction"].transform;
            startPos = canvas["StartPos"];
            endPos = canvas["EndPos"];
            drawLineByImage = this.direction.GetComponent<DrawLineByImage>();
            routeLine = drawLineByImage.GetRouteLine();
            routeLine.localScale = routeLineStart;  
        }

        /// <summary>
        /// Returns 0 until InitData has supplied a MapControl, which makes Update place both
        /// markers at the origin and scale the direction layer to zero.
        /// </summary>
        private float curScale
        {
            get
            {
                if (mapControl != null)
                {
                    return mapControl.curScale;
                }

                return 0;
            }
        }

        private int curMapLevel
        {
            get
            {
                if (mapControl != null)
                {
                    return mapControl.CurMapLevel;
                }

                return 0;
            }
        }

        public void InitData(MapControl mapControl, MapPointScale mapPointScale, List<MapDto> mapDtos)
        {
            this.mapControl = mapControl;
            this.mapPointScale = mapPointScale;
            // InitData runs again for each new area; the scale handler and the event subscriptions
            // are added once.
            this.mapPointScale.onMapScaleChange -= MapPointsScale;
            this.mapPointScale.onMapScaleChange += MapPointsScale;
            if (eventsSet)
            {
                return;
            }
            eventsSet = true;

            this.OnEvent<MapDiretionEvent>()
                .Subscribe(async _ =>
                {
                    if (MapService.Instance.GetNearbyCenter() == NearbyCenterType.NoGps)
                    {
                        TipManager.Instance.Toast("还未获得Gps数据");
                        return;
                    }

                    if (MapService.Instance.GetNearbyCenter() == NearbyCenterType.Unreachable)
                    {
                        TipManager.Instance.Toast("当前不在景区");
                        return;
                    }
                    await this.GetDiretion(_.PosMap, _.PosName);
                }).DisposeWith(this);

            this.OnEvent<DiretionHintEvent>()
                .Subscribe(_ =>
                {
                    if (!_.IsOpen)
                    {
                        this.LongPressEndPos();
                    }
                }).DisposeWith(this);

            this.OnEvent<OpenRouteLineEvent>()
                .Subscribe(async _ =>
                {
                    if (!lineService.HaveRouteLine)
                    {
                        drawLineByImage.ResetRouteLine();
                        return;
                    }
                    if (string.IsNullOrEmpty(_.LineStr))
                    {
                        var mapLine = await lineService.GetChooseMapLine();
                        if (mapLine.id == 0 || string.IsNullOrEmpty(mapLine.gps_info))
                        {
                            return;
                        }

                        DrawRouteLine(mapLine.gps_info);
                    }
                    else
                    {
                        DrawRouteLine(_.LineStr);
                    }
                }).DisposeWith(this);
        }

        /// <summary>
        /// The scale argument is not used; only the current map level decides the route line scale.
        /// </summary>
        private void MapPointsScale(float scale)
        {
            if (curMapLevel == 0)
            {
                routeLine.localScale = routeLineStart;
            }
            else
            {
                routeLine.localScale = Vector3.one;
            }
        }

        private void LongPressEndPos()
        {
            startPos.SetActive(false);
            endPos.SetActive(false);
            drawLineByImage.ResetNodeList();
        }

        private void Update()
        {
            // The markers keep unscaled map coordinates, which are multiplied by the current map
            // scale on every frame so they stay in place while the map zooms.
            endPos.transform.localPosition = endVector2 * curScale;
            startPos.transform.localPosition = startVector2 * curScale;
            direction.localScale = curScale * Vector3.one;
        }

        /// <summary>
        /// 调用腾讯路线规划，并将起点终点坐标转换为84坐标后移动
        /// </summary>
        private async Task MoveDiretion(double originX, double originY, double destinationX, double destinationY, string posName)
        {
            // The converter receives the Y value (GpsLnt, passed in by GetDiretion) before the X
            // value (GpsLng).
            double[] gpsOrigin = GPSUtil.gps84_To_Gcj02(originY, originX);
            double[] gpsDestionation = GPSUtil.gps84_To_Gcj02(destinationY, destinationX);
            var mapTxDirectionDto = await MapInfoService.Instance.MapTxDirection(gpsOrigin[0], gpsOrigin[1], gpsDestionation[0], gpsDestionation[1]);
            // A null route returns before any event is published or any state is changed.
            if (mapTxDirectionDto == null)
            {
                return;
            }

            uFrameKernel.Instance.Publish(new DiretionHintEvent() { IsOpen = true });

            _directionPosList.Clear();
            // Inertia stays off during the zoom tween and is switched back on 0.5 s after the
            // tween completes.
            mapPointScale.MScrollRect.inertia = false;
            var polyline = mapTxDirectionDto.polyline;

            // From index 2 onward each value is a delta in millionths added to the already decoded
            // value two places earlier, so even and odd indexes form separate chains. Example:
            // [24.45, 118.06, 120, -50] decodes to [24.45, 118.06, 24.45012, 118.05995].
            for (int i = 2; i < polyline.Length; i++)
            {
                polyline[i] = polyline[i - 2] + polyline[i] / 1000000;
            }

            float curScale = this.curScale;

            Vector2 _lastv = Vector2.zero;
            for (int i = 0; i < polyline.Length; i++)
            {
                // Each pair is handled at its even index, with the latitude at i and the longitude
                // at i+1.
                if (i % 2 == 0)
                {
                    double longitude = polyline[i + 1];
                    double latitude = polyline[i];
                    double[] gpsBD09 = GPSUtil.gcj02_To_Gps84(latitude, longitude);
                    // The converted pair is formatted as index 1, then index 0, joined by a comma,
                    // and looked up on the level-0 map.
                    var v = UnityUtils.ToVector2(UnityMapPosService.Instance.GetUnityMapPosByGps(0, $"{gpsBD09[1]},{gpsBD09[0]}"));
                    if (v != null)
                    {
                        // A point is kept only if it lies at least 3 units from the previous
                        // looked-up point, whether or not that point was kept. Example: (0,5),
                        // (0,7), (0,9) keeps only (0,5), since each later step is 2.
                        if ((v.Value - _lastv).magnitude >= 3)
                        {
                            _directionPosList.Add(v.Value);
                        }

                        _lastv = v.Value;
                    }
                }
            }


            // Start and end come from the first and last kept points, in unscaled map units.
            startVector2 = _directionPosList[0];
            endVector2 = _directionPosList[_directionPosList.Count - 1];

            drawLineByImage.SetNodeList(_directionPosList, curScale,mapTxDirectionDto.distance*0.01);

            if (directionPos == null)
            {
                directionPos = endPos.GetComponent<DirectionPos>();
            }

            directionPos.SetName(posName);

            startPos.SetActive(true);
            endPos.SetActive(true);

            // 调整地理位置，让其在两点中间
            strLoc = $"{(endVector2.x + startVector2.x) / 2},{(endVector2.y + startVector2.y) / 2}";

            float x1 = endVector2.y - startVector2.y;
            x1 = x1 > 0 ? x1 : -x1;
            float x2 = endVector2.x - startVector2.x;
            x2 = x2 > 0 ? x2 : -x2;
            // x3 is the larger of the absolute x and y distances between the two ends.
            float x3 = x2 > x1 ? x2 : x1;

            float ouScale = 11;
            // The zoom is 3.85 × (1 − x3/600), floored at 1. Example: x3 = 300 gives 1.925, and x3
            // ≥ 600 gives 1, so closer ends zoom in further.
            ouScale = (1 - (x3 / 600.0f)) * 0.35f * ouScale;
            if (ouScale < 1)
            {
                ouScale = 1;
            }
            // The tween feeds the map's scale handler with values from the current scale to the
            // target over 0.5 s.
            DOTween.To(mapControl.OnMapScaleChange, curScale, ouScale, 0.5f).onComplete=()=> {
                UniRxUtils.Delay(0.5f,()=>{
                    mapPointScale.MScrollRect.inertia= true;
                });
            };
            
            // The target scale is set at once, and the pan goes to the midpoint multiplied by that
            // target scale, not by the scale the tween is currently at.
            mapPointScale.CurScale = ouScale;
            mapControl.MoveToPosDto(UnityUtils.ToVector2(strLoc).Value * ouScale);
        }

        private List<Vector2> _directionPosList = new List<Vector2>();

        /// <summary>
        /// Expects points separated by "|"; points that cannot be parsed are skipped, and the line
        /// is drawn at the current map scale.
        /// </summary>
        public void DrawRouteLine(string routeLine)
        {
            if (string.IsNullOrEmpty(routeLine))
            {
                return;
            }

            List<Vector2> lineVector2s = new List<Vector2>();
            string[] lines = routeLine.Split('|');
            for (int i = 0; i < lines.Length; i++)
            {
                var vector2 = UnityUtils.ToVector2(lines[i]);
                if (vector2 != null)
                {
                    lineVector2s.Add(vector2.Value);
                }
            }

            var curScale = this.curScale;
            drawLineByImage.SetRouteLine(lineVector2s, curScale, 100);
        }

        private async Task GetDiretion(string destination, string posName)
        {
            double destination_x;
            double destination_y;
            // An empty destination falls back to fixed coordinates and a blank name.
            if (string.IsNullOrEmpty(destination))
            {
                destination_x = 118.06395727620001;
                destination_y = 24.452097446;
                posName = " ";
            }
            else
            {
                string[] strs = destination.Split(',');
                // The invariant culture makes "." the decimal separator on any device locale.
                destination_x = double.Parse(strs[0], System.Globalization.CultureInfo.InvariantCulture);
                destination_y = double.Parse(strs[1], System.Globalization.CultureInfo.InvariantCulture);
            }

            var gpsVar = LBSService.Instance.GetNowGps();

            // Without a current position a toast is shown and no route is requested.
            if (gpsVar == null)
            {
                TipManager.Instance.Toast("当前位置未知");
                return;
            }

            // In the JustArrived or WithinRange states this publishes IsOpen false first, which
            // through the InitData subscription hides the old markers before the new route is
            // drawn.
            if (MapService.Instance.GetNearbyCenter() == NearbyCenterType.JustArrived ||
                MapService.Instance.GetNearbyCenter() == NearbyCenterType.WithinRange)
            {
                uFrameKernel.Instance.Publish(new DiretionHintEvent() { IsOpen = false });
            }

            await MoveDiretion(gpsVar.GpsLng, gpsVar.GpsLnt, destination_x, destination_y, posName);
        }
    }
}
