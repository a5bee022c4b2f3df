/*
 * Grade record: name, suffix, integer grade value and the time it was obtained.
 */
using System;
using UnityEngine;
namespace TaldeTec {
    public class GradeRecordDto {
        public string Name { get; set; }
        public string Suffix { get; set; }
        public int Grade { get; set; }
        public DateTime GetTime { get; set; }
    }
}
