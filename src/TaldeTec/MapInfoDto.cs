/*
 * Route-planning shapes. DirectionResult holds origin and destination as coordinate dictionaries
 * plus a route array, and each DirectionRoute has a distance, a duration and a DirectionStep
 * array. MapInfoDto carries the two endpoints as Vector2. MapTxDirectionDto and TxDirectionRoute
 * describe a route with mode, direction and steps.
 */
using System; using UnityEngine;
using System.Collections.Generic;

namespace TaldeTec {

    public class DirectionResult {
        public Dictionary<string, double> origin { get; set; }
        public Dictionary<string, double> destination { get; set; }
        public DirectionRoute[] routes { get; set; }
    }
    public class DirectionRoute {
        public float distance { get; set; }
        public float duration { get; set; }
        public DirectionStep[] steps { get; set; }
    }
    public class DirectionStep {
        public float distance { get; set; }
        public float duration { get; set; }
        public float direction { get; set; }
        public string instruction { get; set; }
        public string path { get; set; }
        /// <summary>
        /// Step endpoints are string-valued dictionaries, unlike the double-valued origin and
        /// destination above, so their coordinates must be parsed before any arithmetic.
        /// </summary>
        public Dictionary<string, string> start_location { get; set; }
        public Dictionary<string, string> end_location { get; set; }
    }
    public class MapInfoDto {
        public Vector2 Origin { get; set; }
        public Vector2 Destination { get; set; }
    }
    public class MapTxDirectionDto {
        public string mode { get; set; }
        public float distance { get; set; }
        public float duration { get; set; }
        public string direction { get; set; }
        /// <summary>
        /// The route geometry arrives as one flat array of doubles rather than as point objects.
        /// </summary>
        public double[] polyline { get; set; }
        public TxDirectionStep[] steps { get; set; }
    }
    public class TxDirectionRoute {
        public string mode { get; set; }
        public float distance { get; set; }
        public float duration { get; set; }
        public string direction { get; set; }
        public TxDirectionStep[] steps { get; set; }
    }
    /// <summary>
    /// 腾讯地图路线的一步
    /// </summary>
    public class TxDirectionStep {
    }
}
