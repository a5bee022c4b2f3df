/*
 * Data record of one user's running share total, stamped with a LastTime value.
 */
using System;

namespace TaldeTec
{
    public class ActivityShareCompleteDto 
    {
        public int Id { get; set; }
        public long UserId { get; set; }
        public int ShareTotalNums { get; set; }
        public DateTime LastTime { get; set; }
    }
}
