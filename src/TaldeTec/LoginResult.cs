/*
 * Result of a login. It holds the login type and result type, plain and encrypted access tokens,
 * the token lifetime in seconds, the user id and a login count.
 */
namespace TaldeTec
{
    public class LoginResult 
    {
        public AbpLoginType AbpLoginType;
        public AbpLoginResultType AbpLoginResultType;
        public string AccessToken;
        public string EncryptedAccessToken;
        public int ExpireInSeconds;
        public long UserId;
        public int LoginTimes;
    }
}
