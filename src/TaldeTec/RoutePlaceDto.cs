/*
 * Holds one path with its name and the list of its place ids.
 */
using System.Collections.Generic;

namespace TaldeTec {
    /// <summary>
    /// 线路里程碑返回
    /// </summary>
    public class RoutePlaceDto {
        public int PathId;
        public string PathName;
        public List<int> PathPlaceId;
    }
}
