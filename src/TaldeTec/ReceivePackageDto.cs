/*
 * Received package record: nullable get, reservation and validity times, a count, the recipient
 * id, the source type, a ReceivePackageStatus and the goods. Any of the times may be null.
 */
using System;

namespace TaldeTec {
    public class ReceivePackageDto {
        public int id { get; set; }
        public DateTime? get_time { get; set; }
        public DateTime? reserve_start_time { get; set; }
        public DateTime? reserve_end_time { get; set; }
        public DateTime? start_time { get; set; }
        public DateTime? end_time { get; set; }
        public int num { get; set; }
        public int recipient_id { get; set; }
        /// <summary>
        /// 领取方式
        /// </summary>
        public PackageFromType from_type { get; set; }
        /// <summary>
        /// 使用状态
        /// </summary>
        public ReceivePackageStatus status { get; set; }
        public ReceivePackageGoodDto goods { get; set; }
    }
}
