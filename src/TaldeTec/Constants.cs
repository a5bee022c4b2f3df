/*
 * Holds compile-time values shared by other features: a float interval of 60, password length
 * bounds of 6 and 18, and the ticket command names.
 */
namespace TaldeTec
{
    public class Constants
    {
        // 获取验证码时间间隔
        public const float RequestCodeInterval = 60;

        // 密码最少位数
        public const int LeastPasswordLenth = 6;

        // 密码最大位数
        public const int MostPasswordLenth = 18;

        // 票务命令名（TicketCtrl.ExecuteCommand 的 case 标签，也是通知名）
        public const string Ticket_VerifyCode = "Ticket_VerifyCode";
        /// <summary>
        /// Each ticket constant's value is spelled exactly like its identifier, so matching by the
        /// string and by the constant give the same result.
        /// </summary>
        public const string Ticket_CheckTicket = "Ticket_CheckTicket";
        public const string Ticket_CheckBook = "Ticket_CheckBook";
        public const string Ticket_Book = "Ticket_Book";
        public const string Ticket_LoseEfficacy = "Ticket_LoseEfficacy";
        public const string Ticket_TicketInfoGui = "Ticket_TicketInfoGui";
        public const string Ticket_MyTicketInfoGui = "Ticket_MyTicketInfoGui";
        public const string Ticket_UpdateMyTicketInfoGui = "Ticket_UpdateMyTicketInfoGui";
        public const string Ticket_UpdateMyTicketModel = "Ticket_UpdateMyTicketModel";
        public const string Ticket_UpdateMyTicketCurModel = "Ticket_UpdateMyTicketCurModel";
    }
}
