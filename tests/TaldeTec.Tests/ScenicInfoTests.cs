/*
 * Checks the scenic-area screens after a phone login and a city pick. One test covers the
 * self-guided tour tab, its information page with a travel note, and the all-places list. The
 * other covers the travel report, which opens only when the stored user status has is_vip 2 and
 * otherwise sends the user to the member-benefits page. Each test reads screen dumps and the
 * backend console to confirm what was shown and requested.
 */
using Newtonsoft.Json.Linq;
using Xunit;

namespace TaldeTec.Tests
{
    public class ScenicInfoTests
    {
        /// <summary>A first login with the phone and the first city (its first scenic area), as in MapTests.</summary>
        static void LogIn(App app, Backend backend, string phone)
        {
            // The given phone keeps each login apart. The city pick follows directly, with no name
            // or avatar step.
            LoginTests.SendPhoneAndCode(app, backend, phone);
            MapTests.PickCity(app);
        }

        [Fact]
        public void TheSelfGuidedTourTabShowsTheAreaItsInformationANoteAndAllPlaces()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                LogIn(app, backend, "13800000007");
                app.Do("click MainFooter(Clone)/_footerBtns/ScenicSpot");
                Assert.True(app.WaitFor("_loveCount", 5), app.Screen);
                var tab = app.Do("screen SelfGuidedTourGui");
                Assert.Contains("CurrentArea  \"思明\"", tab);
                // Address and opening time are matched as adjacent lines of the dump, which also
                // checks their order.
                Assert.Contains("AddressText  \"福建省厦门市思明区鼓浪屿\"\n  OpenTimeText  \"全天开放（景点8:00-18:00）\"", tab);
                Assert.Contains("IntroText  \"鼓浪屿位于厦门岛西南隅", tab);
                // The tab lists 菽庄花园 with 96 likes and 1 comment but not 皓月园, which appears only
                // on the all-places page below.
                Assert.Contains("_placeName  \"菽庄花园\"\n              _loveCount  \"96\"\n              _commentCount  \"1\"", tab);
                Assert.DoesNotContain("皓月园", tab);

                // A banner opens the package it advertises.
                app.Do("click SelfGuidedTourGui/SlideShow/itemList/ItemTemplate(Clone)");
                Assert.True(app.WaitFor("鼓浪屿自助导览套餐", 5), app.Screen);
                app.Do("click SelfGuideDetailGui/Header/GuiHeader(Clone)/_backBtnGo");

                app.Do("click SelfGuidedTourGui/InformationBtn");
                Assert.True(app.WaitFor("_NoteNameInput  \"带孩子游琴岛\"", 5), app.Screen);
                var info = app.Do("screen ScenicInformationGui");
                Assert.Contains("_FoodName1Input  \"龙头路餐厅\"", info);
                Assert.Contains("_HotelName1Input  \"海天堂构民宿\"", info);
                Assert.Contains("NameText  \"鼓浪屿一日慢游\"", info);
                // The second note item opens TravelNotesGui, whose title must match the note named
                // on the information page.
                app.Do("click ScenicInformationGui/View/IrregularTableView/Content/ScenicNoteItem(Clone)[1]");
                Assert.True(app.WaitFor("第一天看钢琴博物馆，孩子最喜欢自动演奏的老钢琴。", 5), app.Screen);
                Assert.Contains("_title  \"带孩子游琴岛\"", app.Do("screen TravelNotesGui"));
                app.Do("click TravelNotesGui/Header/GuiHeader(Clone)/_backBtnGo");
                app.Do("click ScenicInformationGui/Header/GuiHeader(Clone)/_backBtnGo");
                // Both pages have been left by their back buttons. A one-second wait comes before
                // the next tap on the tab.
                app.Do("wait 1");

                app.Do("click SelfGuidedTourGui/AllPlaceBtn");
                Assert.True(app.WaitFor("鼓浪屿所有景点", 5), app.Screen);
                Assert.Contains("_placeName  \"皓月园\"\n              _loveCount  \"45\"", app.Do("screen ScenicSpotAllPlaceGui"));
            }
        }

        [Fact]
        public void TheTravelReportOpensForAGoldMemberOnlyAndSharesTheImageThePushGives()
        {
            using (var backend = new Backend())
            {
                using (var app = new App())
                {
                    // The first app runs with the stored is_vip left as it is. It gets
                    // VipInterestsGui and sends no travel-report request.
                    LogIn(app, backend, "13800000008");
                    app.Do("click MainFooter(Clone)/_footerBtns/Mine");
                    Assert.True(app.WaitFor("MineGui", 5), app.Screen);
                    app.Do("click MineGui/Report");
                    Assert.True(app.WaitFor("VipInterestsGui", 5), app.Screen);
                    Assert.DoesNotContain("TravelReportGui", app.Screen);
                    Assert.DoesNotContain("/travel-report", backend.Console);
                }

                // is_vip is set to 2 on the same backend only after the first app is disposed, and
                // the second app logs in with another phone.
                backend.Server.Store.Data("GET /user/get-user-status")["is_vip"] = 2;
                using (var app = new App())
                {
                    LogIn(app, backend, "13800000009");
                    app.Do("click MainFooter(Clone)/_footerBtns/Mine");
                    Assert.True(app.WaitFor("MineGui", 5), app.Screen);
                    app.Do("click MineGui/Report");
                    Assert.True(app.WaitFor("旅行报告", 5), app.Screen);
                    Assert.DoesNotContain("VipInterestsGui", app.Screen);
                    Assert.Contains("GET /travel-report?_token=", backend.Console);
                    app.Do("click TravelReportGui/ShareBtn");
                    // Before any push, sharing only says that no share link has arrived yet. After
                    // the travel-report push with an image URL on the backend, another tap opens
                    // the share choices.
                    Assert.True(app.WaitFor("还未接收到旅行报告的分享链接", 2), app.Screen);
                    backend.Server.Push("travel-report", new JObject { ["url"] = backend.Server.Address + "/images/report.png" }).Wait();
                    app.Do("wait 1");
                    App.LetClickGuardPass();
                    app.Do("click TravelReportGui/ShareBtn");
                    Assert.True(app.WaitFor("ShareMoments", 5), app.Screen);
                }
            }
        }
    }
}
