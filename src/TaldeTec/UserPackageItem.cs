/*
 * A user's package item and its parts: ticket info, goods with place and explore ids, and a coupon
 * with its goods and stores. isCoupon and haveStore derive flags from the nested coupon on each
 * read. The two can disagree when the goods array is empty.
 */
using System; using UnityEngine;

namespace TaldeTec {
	public class UserPackageItem {

		public int id { get; set; }
		public int user_package_id { get; set; }
		public int user_package_item_id { get; set; }
		public int num { get; set; }
		public UserPackageItemType type { get; set; }
		public UserPackageItemTicketInfo ticket_info { get; set; }
		public UserPackageItemStatus is_use { get; set; }
		public UserPackageItemGood goods { get; set; }
		public UserPackageItemCoupon coupon { get; set; }

		/// <summary>
		/// True only when type is not Ticket and coupon_goods is non-null and non-empty; e.g. a
		/// Ticket item with coupon goods gives false.
		/// </summary>
		public bool isCoupon {
			get {
				if (this.type != UserPackageItemType.Ticket) {
					if (this.coupon?.coupon_goods != null) {
						if (this.coupon?.coupon_goods.Length > 0) {
							return true;
						}
					}
				}
				return false;
			}
		}
		public bool haveStore {
			get {
				// False when coupon is null; otherwise it returns UserPackageItemCoupon.haveStore.
				return this.coupon != null && this.coupon.haveStore;
			}
		}
	}

	public class UserPackageItemTicketInfo{
		public int id { get; set; }
		public DateTime start_time { get; set; }
		public DateTime end_time { get; set; }
	}

	public class UserPackageItemGood{
		public int id { get; set; }
		public string name { get; set; }
		public int place_id { get; set; }
		public UserPackageItemGoodPlace place { get; set; }
		public UserPackageItemGoodExplore place_explore { get; set; }
	}

	public class UserPackageItemGoodPlace{
		public int id { get; set; }
	}

	public class UserPackageItemGoodExplore{
		public int explore_id { get; set; }
	}

	public class UserPackageItemCoupon {
		public int coupon_id { get; set; }
		public string name { get; set; }
		public string unit { get; set; }
		public UserPackageItemCouponGood[] coupon_goods { get; set; }
		/// <summary>
		/// False when coupon_goods is null or any good has a null store. An empty array returns
		/// true because the loop never runs, while isCoupon reports false for the same item.
		/// </summary>
		public bool haveStore {
			get {
				if (this.coupon_goods == null) {
					return false;
				}
				for (int i = 0; i < this.coupon_goods.Length; i++) {
					if (this.coupon_goods[i].store == null) {
						return false;
					}
				}
				return true;
			}
		}
	}

	public class UserPackageItemCouponGood {
		public bool isUse;
		public int goods_id { get; set; }
		public string name { get; set; }
		public string unit { get; set; }
		public UserPackageItemCouponStore store { get; set; }
	}

	public class UserPackageItemCouponStore{
		public int id { get; set; }
		public string name { get; set; }
		public int public_place_id { get; set; }
	}
}
