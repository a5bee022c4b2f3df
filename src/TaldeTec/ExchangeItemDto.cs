/*
 * Data record for an item obtained through an exchange. It holds display fields, an optional
 * acquisition time, a used flag, its type and its grade. Sticker synthesis adds a suffix, and
 * vouchers and coupons add valid days, a code, a count and a background image.
 */
using System;

namespace TaldeTec
{
    public class ExchangeItemDto 
    {
        public int Id { get; set; }
        public int ItemId { get; set; }
        public string Name { get; set; }
        public string IconName { get; set; }
        public string Intro { get; set; }
        public DateTime? GetTime { get; set; }
        public bool IsUse { get; set; }
        public ExchangeItemType  Type{ get; set; }
        public int Grade { get; set; }

        //---贴纸合成的需要
        public string Suffix { get; set; }

        //---代金卷、优惠卷的需要
        public int EffectiveDay { get; set; }
        public string Code { get; set; }
        public int ItemSum { get; set; }
        public string AwardBg { get; set; }
    }
}
