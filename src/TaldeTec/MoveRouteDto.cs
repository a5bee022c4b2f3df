/*
 * Declares two data shapes: a route with an id, name and intro, and a route-place link with its
 * own id, a name and the place_id it points to.
 */
namespace TaldeTec {
    public class MoveRouteDto {
        /// <summary>
        /// 安全通道id
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 安全通道名
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        public string intro { get; set; }
    }

    public class MoveRoutePlacesDto {

        public int id { get; set; }

        public string name { get; set; }

        public int place_id { get; set; }
    }
}
