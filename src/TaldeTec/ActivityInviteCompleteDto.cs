/*
 * Data record of one user's running invite total, stamped with a LastTime value.
 */
using System;

namespace TaldeTec
{
    public class ActivityInviteCompleteDto
    {
        public int Id { get; set; }
        public long UserId { get; set; }
        public int InviteTotalNums { get; set; }
        public DateTime LastTime { get; set; }
    }
}
