using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>The steps the purchase jobs start with: a first login (copied from LoginTests) and the city a new user picks.</summary>
    static class ShopSteps
    {
        public const string Phone = "13800000009";

        public static void LogInAndPickCity(App app, Backend backend)
        {
            Assert.True(app.WaitFor("FirstGuideGui", 20), app.Screen);
            app.Do("click FirstGuideGui/Btn");
            Assert.True(app.WaitFor("LoginGui", 5), app.Screen);
            app.Do("type LoginGui/LoginByCode/_UsernameInput " + Phone);
            app.Do("click LoginGui/LoginByCode/_GetCodeButton/QtButton");
            app.Do("wait 1");
            app.Do("type LoginGui/LoginByCode/_CodeInput " + backend.CodeFor(Phone));
            app.Do("click LoginGui/LoginBtn");
            Assert.True(app.WaitFor("FirstLoginSetName", 10), app.Screen);
            app.Do("type FirstLoginSetName/InputField 小明");
            app.Do("click FirstLoginSetName/SetName");
            Assert.True(app.WaitFor("FirstLoginSetHeader", 5), app.Screen);
            app.Do("click FirstLoginSetHeader/Btn");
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
