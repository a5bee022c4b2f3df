/*
 * Ticket shapes. MyTicketDto is a user's ticket, and MyTicketInfoDto repeats its fields and adds
 * order status, a cancel flag and per-visitor MyTicketInfoItem entries. TicketInfoDto describes a
 * ticket on sale with its booking rules and prices. TicketBookObject ties a booking type to a UI
 * toggle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace TaldeTec {
    /// <summary>
    /// qty and refund_qty are separate counts, and the remaining amount is not stored, e.g. qty 3
    /// with refund_qty 1 leaves 2.
    /// </summary>
    public class MyTicketDto {
        public int id { get; set; }
        public string name { get; set; }
        public string title { get; set; }
        public string intro { get; set; }
        public string desc { get; set; }
        public string code { get; set; }
        public string image { get; set; }
        /// <summary>
        /// 来源方式
        /// </summary>
        public TicketFromType from_type { get; set; }
        public string buyer { get; set; }
        public string mobile { get; set; }
        public int qty { get; set; }
        public int refund_qty { get; set; }
        public DateTime? start_time { get; set; }
        public DateTime? end_time { get; set; }
        /// <summary>
        /// 门票状态
        /// </summary>
        public TicketStatus status { get; set; }
        public DateTime created_at { get; set; }
        public DateTime updated_at { get; set; }
    }

    public class MyTicketInfoDto {
        public int id { get; set; }
        public string name { get; set; }
        public string title { get; set; }
        public string intro { get; set; }
        public string desc { get; set; }
        public string code { get; set; }
        public string image { get; set; }
        /// <summary>
        /// 来源方式
        /// </summary>
        public TicketFromType from_type { get; set; }
        public string buyer { get; set; }
        public string mobile { get; set; }
        public int qty { get; set; }
        public int refund_qty { get; set; }
        public DateTime? start_time { get; set; }
        public DateTime? end_time { get; set; }
        /// <summary>
        /// 门票状态
        /// </summary>
        public TicketStatus status { get; set; }
        public TicketOrderStatus  order_status{ get; set; }
        /// <summary>
        /// is_can_cancel arrives as a flag with the data; nothing here derives it from the status
        /// or the times.
        /// </summary>
        public bool is_can_cancel { get; set; }
        public DateTime created_at { get; set; }
        public DateTime updated_at { get; set; }
        public List<MyTicketInfoItem> items { get; set; }
    }

    public class MyTicketInfoItem {
        public int id { get; set; }
        public string item_code { get; set; }
        /// <summary>
        /// 入园人名称
        /// </summary>
        public string guest_name { get; set; }
		public string id_card_no{ get; set; }
        public int qty { get; set; }
        /// <summary>
        /// Each item tracks qty, used_qty and refunded_qty separately, so the usable amount has to
        /// be computed, e.g. 4, 1 and 1 leaves 2.
        /// </summary>
        public int used_qty { get; set; }
        public int refunded_qty { get; set; }
        public string verify_code { get; set; }
        /// <summary>
        /// Item times are non-nullable DateTime, unlike the nullable order-level times.
        /// </summary>
        public DateTime start_time { get; set; }
        public DateTime end_time { get; set; }
        public float lost_amount { get; set; }
    }

    public class TicketInfoDto {
        public int id { get; set; }
        public string name { get; set; }
        public string title { get; set; }
        public string code { get; set; }
        public int real_name_type { get; set; }
        /// <summary>
        /// Booking rules: advance days, a cutoff hour and minute, and a maximum advance day count,
        /// all integers; valid_weeks stays a string.
        /// </summary>
        public int order_advance_days { get; set; }
        public int order_before_hour { get; set; }
        public int order_before_min { get; set; }
        public int max_order_advance_days { get; set; }
        public string additional_info { get; set; }
        public string valid_weeks { get; set; }
        public int effective_date { get; set; }
        public int is_invt_limit { get; set; }
        /// <summary>
        /// price and market_price are floats here, while PackageTourDto keeps market_price as a
        /// string.
        /// </summary>
        public float price { get; set; }
        public float market_price { get; set; }
        public string image { get; set; }
        public int sale_num { get; set; }
        public string intro { get; set; }
        public string desc { get; set; }
    }

    /// <summary>
    /// Unlike the other classes here, this one holds a reference to a UnityEngine.UI.Toggle
    /// component and pairs it with a TicketBookType.
    /// </summary>
    public class TicketBookObject {
        public TicketBookType type;
        public UnityEngine.UI.Toggle toggle;
    }
}
