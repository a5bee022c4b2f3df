/*
 * Map data model that carries snake_case fields and camelCase read-only accessors over them. The
 * double-valued size, proportion and scale fields are narrowed to float on each read. The
 * reference locations, reference pixels and center offset stay as unparsed strings.
 */
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
using UnityEngine.EventSystems;

namespace TaldeTec {
    //地图数据模型
    public class MapDto {
        public int id;
        public double pixel_width;
        public double pixel_height;
        public string map_name;
        public double proportion;
        public double scale_coef;
        public string reference_loc1;
        public string reference_loc2;
        public string reference_pixel1;
        public string reference_pixel2;
        public string delta_center_pos;
        public string reference_loc1_interaction;
        public string reference_loc2_interaction;
        public float interval_width;
        public float interval_height;
        public int is_mutipack;
        public int mutipack_num;

        /// <summary>
        /// Casting from double keeps only about seven significant digits, e.g. 1234.56789 reads
        /// back as roughly 1234.568.
        /// </summary>
        public float pixelWidth => (float)pixel_width;
        public float pixelHeight => (float)pixel_height;
        public string mapName => map_name;
        public float mProportion => (float)proportion;
        public float scaleCoef => (float)scale_coef;
        public string referenceLoc1 => reference_loc1;
        public string referenceLoc2 => reference_loc2;
        public string referencePixel1 => reference_pixel1;
        public string referencePixel2 => reference_pixel2;
        public string deltaCenterPos => delta_center_pos;
        public string referenceLoc1Interaction => reference_loc1_interaction;
        /// <summary>
        /// Reads reference_loc2_interaction; code that wants the second reference location's
        /// interaction value must use this accessor name.
        /// </summary>
        public string referenceLoc21Interaction => reference_loc2_interaction;
        public float intervalWidth => (float)interval_width;
        public float intervalHeight => (float)interval_height;

        /// <summary>
        /// True only when is_mutipack is exactly 1; 0, 2 or any other value reads as false.
        /// </summary>
        public bool isMutipack => is_mutipack == 1;

        public int mutipackNum => mutipack_num;
    }
}
