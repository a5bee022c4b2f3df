/*
 * Data record for a third-party login, with per-platform tokens, a type and an openid. The
 * parameterless constructor leaves every member at its default, and the two-argument one sets only
 * type and openid.
 */
namespace TaldeTec
{
    public class ThirdLoginDto 
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string WeChatToken { get; set; }
        public string QQToken { get; set; }
        public string SinaWeiboToken { get; set; }
        public string type { get; set; }
        public string openid { get; set; }

        public ThirdLoginDto() { }

        public ThirdLoginDto(string type, string openid)
        {
            this.type = type;
            this.openid = openid;
        }
    }
}
