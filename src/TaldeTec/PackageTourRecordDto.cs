/*
 * Record of a user's travel package and its items. used_count and UnUseMemberItem work out
 * progress from user_package_items on every read. MyPackageBookInfo holds booking details together
 * with a MyTicketInfoDto.
 */
using System;
using UnityEngine;
namespace TaldeTec {
    public class PackageTourRecordDto {
        public int id { get; set; }
        public int user_line_id { get; set; }
        public int travel_package_id { get; set; }
        public string travel_package_name { get; set; }
        public int count { get; set; }
        public DateTime start_time { get; set; }
        public DateTime end_time { get; set; }
        /// <summary>
        /// Counts the items whose is_use is Used, and a null array gives 0; e.g. [Used, UnUse,
        /// Used] gives 2.
        /// </summary>
        public int used_count {
            get {
                var index = 0;
                if (this.user_package_items == null) {
                    return index;
                }
                for (int i = 0; i < this.user_package_items.Length; i++) {
                    if (this.user_package_items[i].is_use == UserPackageItemStatus.Used) {
                        index++;
                    }
                }
                return index;
            }
        }
        public UserPackageItem[] user_package_items { get; set; }
		public bool isTop { get; set; }
        /// <summary>
        /// Returns the first item in array order whose is_use is UnUse, or null when the array is
        /// null or has no such item.
        /// </summary>
        public UserPackageItem UnUseMemberItem {
            get {
                if (this.user_package_items != null) {
                    for (int i = 0; i < this.user_package_items.Length; i++) {
                        if (this.user_package_items[i].is_use == UserPackageItemStatus.UnUse) {
                            return this.user_package_items[i];
                        }
                    }
                }
                return null;
            }
        }
    }

	public class MyPackageBookInfo {
		/// <summary>
		/// Both booking times are nullable, so a booking may lack either bound.
		/// </summary>
		public DateTime? start_time;
		public DateTime? end_time;
		public bool is_can_cancel;
		public string mobile;
		public string buyer;
		public string id_card_no;
		public MyTicketInfoDto ticket;
	}
}
