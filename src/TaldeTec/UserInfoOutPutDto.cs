/*
 * Record carrying only a user's signature and nickname.
 */
namespace TaldeTec
{
    public class UserInfoOutPutDto
    {
        public string signature { get; set; }
        public string nickname { get; set; }
    }
}
