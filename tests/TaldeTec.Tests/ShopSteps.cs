using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>The steps the purchase jobs start with: a first login (LoginTests) and the city a new user picks.</summary>
    static class ShopSteps
    {
        public const string Phone = "13800000009";

        public static void LogInAndPickCity(App app, Backend backend)
        {
            LoginTests.SendPhoneAndCode(app, backend, Phone);
            Assert.True(app.WaitFor("FirstLoginSetName", 10), app.Screen);
            LoginTests.NameAndAvatar(app);
            Assert.True(app.WaitFor("ChangeCityGui", 10), app.Screen);
            app.Do("click ChangeCityGui/AllCityView/350203");
            Assert.True(app.WaitFor("MainFooter", 5), app.Screen);
            app.Do("wait 1");
        }

        public static void OpenMine(App app)
        {
            app.Do("click MainFooter(Clone)/_footerBtns/Mine");
            Assert.True(app.WaitFor("MineToolFrame", 5), app.Screen);
        }
    }
}
