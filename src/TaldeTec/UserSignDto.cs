/*
 * Sign-in record: user id, sign count and a nullable sign time.
 */
using System; using UnityEngine;

namespace TaldeTec {
    public class UserSignDto  {
        //主键
        public long UserId { get; set; }
        public int SignCount { get; set; }
        public DateTime? SignTime { get; set; }
    }
}
