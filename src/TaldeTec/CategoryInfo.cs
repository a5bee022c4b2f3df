/*
 * Category record holding an id, a display name and an icon string.
 */
using UnityEngine;

namespace TaldeTec {
    public class CategoryInfo {
        public int id { get; set; }
        public string name { get; set; }
        public string icon { get; set; }
    }
}
