/*
 * Drives the app against a local backend through two login paths: a WeChat login that must bind a
 * phone the first time and skips binding afterwards, and a visitor session whose length comes from
 * the backend's visitor settings. Each test starts at the first-run guide, acts through app.Do
 * commands and checks both app.Screen and the request log in backend.Console. The steps depend on
 * their order: the bind happens before logging out, so the second WeChat login finds the account
 * already bound.
 */
using Xunit;

namespace TaldeTec.Tests
{
    public class ThirdLoginTests
    {
        [Fact]
        public void WeChatBindsAPhoneOnceAndThenLogsInDirectly()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                Assert.True(app.WaitFor("FirstGuideGui", 20), app.Screen);
                app.Do("click FirstGuideGui/Btn");
                Assert.True(app.WaitFor("LoginGui", 5), app.Screen);

                // The user gives up in WeChat: nothing happens.
                app.Do("send ShareService AnswerNext Cancel");
                // With the share answer set to Cancel, this click ends before any request, so the
                // bind-check path is absent from the log and no bind screen opens.
                app.Do("click LoginGui/ThirdLogin/_LoginWXTarget");
                app.Do("wait 2");
                Assert.DoesNotContain("third/check-bind", backend.Console);
                Assert.DoesNotContain("BindPhoneGui", app.Screen);

                // Called here before the WeChat button is clicked a second time.
                App.LetClickGuardPass();
                app.Do("click LoginGui/ThirdLogin/_LoginWXTarget");
                Assert.True(app.WaitFor("BindPhoneGui", 5), app.Screen);
                app.Do("type BindPhoneGui/LoginByCode/_UsernameInput 13900000009");
                app.Do("click BindPhoneGui/LoginByCode/_GetCodeButton/QtButton");
                app.Do("wait 1");
                app.Do("type BindPhoneGui/LoginByCode/_CodeInput 000000");
                // The fixed code 000000 is not the one the backend issued, so binding is refused
                // with an error message and the bind screen stays open.
                app.Do("click BindPhoneGui/BindBtn");
                Assert.True(app.WaitFor("验证码错误", 5), app.Screen);

                App.LetClickGuardPass();
                // The real code comes from backend.CodeFor for the same number that asked for it,
                // and binding then succeeds and leads to the main footer.
                app.Do("type BindPhoneGui/LoginByCode/_CodeInput " + backend.CodeFor("13900000009"));
                app.Do("click BindPhoneGui/BindBtn");
                Assert.True(app.WaitFor("MainFooter", 10), app.Screen);
                Assert.DoesNotContain("BindPhoneGui", app.Screen);

                LoginTests.LogOutInSettings(app);

                App.LetClickGuardPass();
                // After logout the account is already bound, so this WeChat login goes straight to
                // the main footer with no bind screen, and the log shows the openid sent with its
                // wechat- prefix.
                app.Do("click LoginGui/ThirdLogin/_LoginWXTarget");
                Assert.True(app.WaitFor("MainFooter", 10), app.Screen);
                Assert.DoesNotContain("BindPhoneGui", app.Screen);
                Assert.Contains("\"openid\":\"wechat-", backend.Console);
            }
        }

        [Fact]
        public void AVisitorBrowsesTheMapAndTheGuardedButtonsAskToLogIn()
        {
            using (var backend = new Backend())
            {
                // Both visitor settings are stored as strings before the app starts, so its first
                // request already sees visiting enabled and a time of 15, which the wait of 20 for
                // the login screen below leaves room for.
                backend.Server.Store.Data("GET /account/get_visitor")["enable"] = "true";
                backend.Server.Store.Data("GET /account/get_visitor")["time"] = "15";
                using (var app = new App())
                {
                    Assert.True(app.WaitFor("FirstGuideGui", 20), app.Screen);
                    app.Do("click FirstGuideGui/Btn");
                    Assert.True(app.WaitFor("MainFooter", 10), app.Screen);
                    Assert.DoesNotContain("LoginGui", app.Screen);
                    // The visitor settings are requested but user info is not, since no one is
                    // logged in.
                    Assert.Contains("GET /api/account/get_visitor", backend.Console);
                    Assert.DoesNotContain("GET /api/user/info", backend.Console);

                    app.Do("click MainGui/FigureSetMealBtn");
                    // A guarded button raises the login prompt instead of its own screen, and
                    // cancelling the prompt leaves the visitor on the map.
                    Assert.True(app.WaitFor("您尚未登录！是否跳转到登录界面？", 5), app.Screen);
                    Assert.DoesNotContain("FigureSetMealGui", app.Screen);
                    app.Do("click newShowpop1/cancleBtn");
                    app.Do("click MainFooter(Clone)/_footerBtns/Mine");
                    Assert.True(app.WaitFor("您尚未登录！是否跳转到登录界面？", 5), app.Screen);
                    Assert.DoesNotContain("MineGui", app.Screen);
                    app.Do("click newShowpop1/cancleBtn");

                    // The visit lasts the server's time, then the login screen opens.
                    Assert.True(app.WaitFor("LoginGui", 20), app.Screen);
                    // The login screen opens over the map, which is still on screen.
                    Assert.Contains("MainGui", app.Screen);
                }
            }
        }
    }
}
