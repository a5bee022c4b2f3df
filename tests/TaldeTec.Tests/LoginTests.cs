/*
 * Tests the phone-code login and the state around it. This covers first-login naming and avatar, a
 * token kept in a data folder and used by a second app start, a logout pushed by the server, and
 * the logout in settings. The static helpers are the login steps that other test classes call.
 * They type the code that Backend.CodeFor reads from the server's console, so no fixed code is
 * needed.
 */
using Xunit;

namespace TaldeTec.Tests
{
    public class LoginTests
    {
        /// <summary>
        /// The phone number that every helper uses unless a test passes another one; CodeFor
        /// searches the console for codes sent to it.
        /// </summary>
        const string Phone = "13800000001";

        /// <summary>From the first-run guide to the login screen, then a phone number and the code the server sent it.</summary>
        internal static void SendPhoneAndCode(App app, Backend backend, string phone = Phone)
        {
            Assert.True(app.WaitFor("FirstGuideGui", 20), app.Screen);
            app.Do("click FirstGuideGui/Btn");
            TypePhoneAndCode(app, backend, phone);
        }

        /// <summary>On the login screen, a phone number and the code the server sent it.</summary>
        internal static void TypePhoneAndCode(App app, Backend backend, string phone)
        {
            Assert.True(app.WaitFor("LoginGui", 5), app.Screen);
            app.Do("type LoginGui/LoginByCode/_UsernameInput " + phone);
            app.Do("click LoginGui/LoginByCode/_GetCodeButton/QtButton");
            // The wait gives the server time to print the SMS code before CodeFor reads the
            // console. CodeFor takes the last match, and LINQ's Last() throws if no code has been
            // printed yet.
            app.Do("wait 1");
            app.Do("type LoginGui/LoginByCode/_CodeInput " + backend.CodeFor(phone));
            app.Do("click LoginGui/LoginBtn");
        }

        /// <summary>A new user's first login asks for a name and an avatar.</summary>
        internal static void NameAndAvatar(App app)
        {
            app.Do("type FirstLoginSetName/InputField 小明");
            app.Do("click FirstLoginSetName/SetName");
            Assert.True(app.WaitFor("FirstLoginSetHeader", 5), app.Screen);
            app.Do("click FirstLoginSetHeader/Btn");
        }

        /// <summary>A login up to the main page.</summary>
        internal static void LogIn(App app, Backend backend, string phone = Phone)
        {
            SendPhoneAndCode(app, backend, phone);
            // This adds only the MainGui wait to SendPhoneAndCode, so callers continue from the
            // main page.
            Assert.True(app.WaitFor("MainGui", 10), app.Screen);
        }

        [Fact]
        public void PhoneCodeLogsInAndFirstLoginSetsNameAndAvatar()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                Assert.True(app.WaitFor("FirstGuideGui", 20), app.Screen);
                app.Do("click FirstGuideGui/Btn");
                Assert.True(app.WaitFor("LoginGui", 5), app.Screen);
                app.Do("type LoginGui/LoginByCode/_UsernameInput " + Phone);
                app.Do("click LoginGui/LoginByCode/_GetCodeButton/QtButton");
                app.Do("wait 1");
                // A wrong code, 000000, must bring the 验证码错误 (wrong code) notice. No new code is
                // requested afterwards, so the code sent earlier still logs in.
                app.Do("type LoginGui/LoginByCode/_CodeInput 000000");
                app.Do("click LoginGui/LoginBtn");
                Assert.True(app.WaitFor("验证码错误", 5), app.Screen);
                App.LetClickGuardPass();

                app.Do("type LoginGui/LoginByCode/_CodeInput " + backend.CodeFor(Phone));
                app.Do("click LoginGui/LoginBtn");
                Assert.True(app.WaitFor("FirstLoginSetName", 10), app.Screen);
                // Pressing SetName with the field still empty is refused with 昵称不能为空 (nickname
                // cannot be empty).
                app.Do("click FirstLoginSetName/SetGuide");
                app.Do("click FirstLoginSetName/SetName");
                Assert.True(app.WaitFor("昵称不能为空", 2), app.Screen);
                App.LetClickGuardPass();
                app.Do("type FirstLoginSetName/InputField 小明");
                app.Do("click FirstLoginSetName/SetName");
                Assert.True(app.WaitFor("FirstLoginSetHeader", 5), app.Screen);
                app.Do("click FirstLoginSetHeader/Btn");
                app.Do("wait 2");

                var screen = app.Screen;
                Assert.Contains("MainGui", screen);
                Assert.DoesNotContain("LoginGui", screen);
                Assert.DoesNotContain("FirstLoginSetting", screen);
                // The profile is checked in the server store: the typed nickname, and
                // images/head1.png because no other head was picked.
                var user = backend.Server.Store.Data("GET /user/info");
                Assert.Equal("小明", (string)user["nickname"]);
                Assert.Equal("images/head1.png", (string)user["headimg"]);
            }
        }

        [Fact]
        public void StoredTokenOpensTheMainPageOnTheNextStart()
        {
            // Both App instances use this folder, so the second start finds what the first one
            // kept. The folder is removed after both apps and the backend are disposed.
            var folder = App.NewDataFolder();
            using (var backend = new Backend())
            {
                using (var app = new App(folder))
                    LogIn(app, backend);
                using (var app = new App(folder))
                {
                    Assert.True(app.WaitFor("MainGui", 20), app.Screen);
                    Assert.DoesNotContain("LoginGui", app.Screen);
                }
            }
            System.IO.Directory.Delete(folder, true);
        }

        [Fact]
        public void ServerPushLogsOutToTheLoginScreen()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                LogIn(app, backend);
                // Push is expected to return 1. The app then shows the other-device notice and
                // returns to the login screen.
                Assert.Equal(1, backend.Server.Push("logout", null).Result);
                Assert.True(app.WaitFor("您的账号已在其他设备登陆", 5), app.Screen);
                Assert.Contains("LoginGui", app.Screen);
            }
        }

        [Fact]
        public void LogoutInSettingsReturnsToTheLoginScreen()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                LogIn(app, backend);
                Assert.True(app.WaitFor("MainFooter", 5), app.Screen);
                LogOutInSettings(app);
                Assert.DoesNotContain("UserSettingGui", app.Screen);
            }
        }

        /// <summary>From the main page through Mine and the settings' logout to the login screen.</summary>
        internal static void LogOutInSettings(App app)
        {
            // The reply to the Mine click must start with "clicked" before the settings entry is
            // waited for.
            Assert.StartsWith("clicked", app.Do("click MainFooter(Clone)/_footerBtns/Mine"));
            Assert.True(app.WaitFor("SettingEntry", 5), app.Screen);
            app.Do("click MineGui/SettingEntry");
            Assert.True(app.WaitFor("UserSettingGui", 5), app.Screen);
            app.Do("click UserSettingGui/Logout");
            // Logout first opens a confirm panel, and its target leads to the login screen.
            app.Do("click UserSettingGui/LogoutConfirmPanel/_LogoutTarget");
            Assert.True(app.WaitFor("LoginGui", 5), app.Screen);
        }
    }
}
