/*
 * Holds a grouped map marker with a current position, a layer, and a next position paired with
 * next_scale_lvl. Both UI properties convert their raw string through UnityMapPosService.Instance
 * on every read, each with a fixed first argument of 0.
 */
using FensaBex.Common;

namespace TaldeTec {
    public class PlaceTogetherDto {
        public int id { get; set; }
        public string name { get; set; }
        public int layer { get; set; }
        public string pos_in_unity_map { get; set; }
        public int next_scale_lvl { get; set; }
        public string next_pos_in_unity_map { get; set; }

        public string PosInUnityMapUI {
            get {
                return UnityMapPosService.Instance.GetUnityMapPosByGps(0, pos_in_unity_map);
            }
        }

        public string nextPosInUnityMapUI {
            get {
                return UnityMapPosService.Instance.GetUnityMapPosByGps(0, next_pos_in_unity_map);
            }
        }
    }
}
