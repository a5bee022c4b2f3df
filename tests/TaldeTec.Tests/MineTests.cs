/*
 * Covers the Mine tab: the user's figures, profile edits that spend gold, player settings kept
 * across a restart, and the help and about pages. Profile results are compared with the server
 * store. One step changes the store directly to force a shortage of gold.
 */
using Newtonsoft.Json.Linq;
using Xunit;

namespace TaldeTec.Tests
{
    public class MineTests
    {
        /// <summary>A new user's first login: the phone code, then the first name and avatar, then the Mine tab.</summary>
        internal static void LogInAndOpenMine(App app, Backend backend)
        {
            LoginTests.SendPhoneAndCode(app, backend);
            // The name and avatar pages are filled only if the name page shows within the wait.
            // Either way the helper goes on from the footer to the Mine tab.
            if (app.WaitFor("FirstLoginSetName", 10))
                LoginTests.NameAndAvatar(app);
            Assert.True(app.WaitFor("MainFooter", 10), app.Screen);
            app.Do("click MainFooter(Clone)/_footerBtns/Mine");
            Assert.True(app.WaitFor("SettingEntry", 5), app.Screen);
        }

        [Fact]
        public void MinePageShowsTheUserAndTheProfileEditsCostGold()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                LogInAndOpenMine(app, backend);
                // The starting figures from the server: 100 gold and 2 vouchers.
                Assert.True(app.WaitFor("GradeSum  \"100\"", 5), app.Screen);
                Assert.True(app.WaitFor("AwardCount  \"我的兑换券 2张\"", 5), app.Screen);
                var mine = app.Do("screen MineGui");
                Assert.Contains("UserName  \"小明\"", mine);
                Assert.Contains("NonPayMent", app.Do("screen MineGui/MineOrderFrame"));
                // The unpaid-orders entry shows 1.
                Assert.Contains("\"1\"", app.Do("screen MineGui/MineOrderFrame/NonPayMent"));
                Assert.Contains("images/mine_level1.png", backend.Console);

                app.Do("click MineGui/UserIcon");
                // The edit page shows 10, and after the rename GradeSum drops from 100 to 90, so
                // one name change costs 10.
                Assert.True(app.WaitFor("Grade  \"10\"", 5), app.Screen);
                app.Do("click SetUserInfoGui/NameBtn");
                app.Do("type SetUserInfoGui/NicknameInputField 大明");
                app.Do("click SetUserInfoGui/NicknameBtn");
                Assert.True(app.WaitFor("GradeSum  \"90\"", 5), app.Screen);
                Assert.Contains("UserName  \"大明\"", app.Do("screen MineGui"));

                // The stored gold is set to 5, below the 10 a change costs. The next rename is
                // then refused with 神奇币不够 (not enough coins), and the stored nickname stays 大明.
                backend.Server.Store.Data("GET /user/info")["golds"][0]["amount"] = 5;
                App.LetClickGuardPass();
                app.Do("type SetUserInfoGui/NicknameInputField 二明");
                app.Do("click SetUserInfoGui/NicknameBtn");
                Assert.True(app.WaitFor("神奇币不够", 5), app.Screen);
                Assert.Equal("大明", (string)backend.Server.Store.Data("GET /user/info")["nickname"]);

                app.Do("click SetUserInfoGui/UserIcon");
                Assert.True(app.WaitFor("objs3", 5), app.Screen);
                // objs2 is saved as images/head3.png; the file number is one more than the
                // object's index.
                app.Do("click FirstLoginSetHeader/Heads/objs2");
                app.Do("click FirstLoginSetHeader/Btn");
                app.Do("wait 1");
                Assert.DoesNotContain("FirstLoginSetHeader", app.Screen);
                Assert.Contains("GET /images/head3.png", backend.Console);
                Assert.Equal("images/head3.png", (string)backend.Server.Store.Data("GET /user/info")["headimg"]);

                app.Do("type SetUserInfoGui/Signature 你好鼓浪屿");
                // Saving the signature closes the edit page and shows the new signature on the
                // Mine page.
                app.Do("click SetUserInfoGui/SetUserInfoBtn");
                Assert.True(app.WaitFor("SignatureText  \"你好鼓浪屿\"", 5), app.Screen);
                Assert.DoesNotContain("SetUserInfoGui", app.Screen);
            }
        }

        [Fact]
        public void VolumesAndShakeAreKeptAcrossARestart()
        {
            var folder = App.NewDataFolder();
            using (var backend = new Backend())
            {
                using (var app = new App(folder))
                {
                    LogInAndOpenMine(app, backend);
                    app.Do("click MineGui/SettingEntry");
                    // The sliders start at 0.5. Each changed control is followed by a press of its
                    // own Set...Target button.
                    Assert.True(app.WaitFor("_MusicValueSlider  [slider 0.5]", 5), app.Screen);
                    app.Do("slider UserSettingGui/PlayerSetting/_MusicValueSlider 0.8");
                    app.Do("click UserSettingGui/PlayerSetting/_SetMusicValueTarget");
                    app.Do("slider UserSettingGui/PlayerSetting/_VoiceValueSlider 0.2");
                    app.Do("click UserSettingGui/PlayerSetting/_SetVoiceValueTarget");
                    app.Do("toggle UserSettingGui/PlayerSetting/_EnableShakeToggle on");
                    app.Do("click UserSettingGui/PlayerSetting/_SetEnableShakeTarget");
                    app.Do("wait 1");
                }
                // A second app on the same folder skips login. It must show both volumes and shake
                // as they were set, while the untouched back-music slider keeps 0.5.
                using (var app = new App(folder))
                {
                    Assert.True(app.WaitFor("MainFooter", 20), app.Screen);
                    app.Do("click MainFooter(Clone)/_footerBtns/Mine");
                    Assert.True(app.WaitFor("SettingEntry", 5), app.Screen);
                    app.Do("click MineGui/SettingEntry");
                    Assert.True(app.WaitFor("PlayerSetting", 5), app.Screen);
                    var settings = app.Do("screen UserSettingGui/PlayerSetting");
                    Assert.Contains("_MusicValueSlider  [slider 0.8]", settings);
                    Assert.Contains("_VoiceValueSlider  [slider 0.2]", settings);
                    Assert.Contains("_BackMusicValueSlider  [slider 0.5]", settings);
                    Assert.Contains("_EnableShakeToggle  [on]", settings);
                }
            }
            System.IO.Directory.Delete(folder, true);
        }

        [Fact]
        public void HelpListsTheQuestionsOfEachTypeAndAboutShowsTheVersion()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                LogInAndOpenMine(app, backend);
                app.Do("click MainGui/HelpBtn");
                Assert.True(app.WaitFor("鼓浪屿景区的开放时间？", 5), app.Screen);
                // Title2 switches the list to another question type, so the first type's question
                // must be gone.
                app.Do("click HelpGui/Title2");
                Assert.True(app.WaitFor("金币有什么用？", 5), app.Screen);
                Assert.DoesNotContain("鼓浪屿景区的开放时间？", app.Screen);
                // Opening a question shows its answer text.
                app.Do("click HelpGui/scenicHelpTable/Content/item(Clone)");
                Assert.True(app.WaitFor("在地图上点击探索点", 2), app.Screen);

                app.Do("click MineGui/SettingEntry");
                Assert.True(app.WaitFor("UserSettingGui", 5), app.Screen);
                app.Do("click UserSettingGui/AboutUs");
                Assert.True(app.WaitFor("Edition  \"V1.0.0\"", 5), app.Screen);
            }
        }
    }
}
