/*
 * Points change record: an integer amount, an integer enable flag, and the currency's name, image
 * and unit strings.
 */
using System; using UnityEngine;

namespace TaldeTec {
    /// <summary>
    /// 用户改动积分结构
    /// </summary>
    public class ChangeUserInfoGradeDto {
        public int amount { get; set; }
        public int is_enable { get; set; }
        public string gold_name { get; set; }
        public string gold_image { get; set; }
        public string gold_unit { get; set; }
    }
}
