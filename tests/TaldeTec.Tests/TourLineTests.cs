/*
 * Exercises tour lines on the map: listing them, opening a line's detail, choosing a pier, and
 * following stations as simulated location fixes arrive. TakeLineFrom is the shared step that
 * picks a pier by index and declines member activation, and other test classes call it too. The
 * main test then switches to a second line to check that progress is counted per line.
 */
using Xunit;

namespace TaldeTec.Tests
{
    public class TourLineTests
    {
        /// <summary>On the pier screen: the n-th pier, then the line is taken without the member's activation.</summary>
        internal static void TakeLineFrom(App app, int pier)
        {
            // The pier index goes into the path's brackets, so pier 1 clicks
            // ItemTemplate(Clone)[1]; the voice guide test passes 0 for the first pier.
            app.Do("click ChooseWharfGui/routeList/ItemTemplate(Clone)[" + pier + "]/OnClick");
            App.LetClickGuardPass();
            app.Do("click ChooseWharfGui/GetBtn");
            Assert.True(app.WaitFor("是否使用会员权益激活？", 5), app.Screen);
            // Cancelling the activation prompt takes the line without using the member's benefit.
            app.Do("click newShowpop3/cancleBtn");
        }

        [Fact]
        public void ALineIsChosenByItsPierDrawnAndFollowedStationByStation()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                MapTests.OpenMap(app, backend, "13800000006");
                app.Do("click MainGui/ScenicSpotListsBtn");
                Assert.True(app.WaitFor("琴岛半日游", 5), app.Screen);
                var lines = app.Do("screen RouteStationsGui/ListView");
                // Screen dumps put a name and its quoted value two spaces apart, with child fields
                // on indented lines, so matching across the newline checks that two fields sit
                // next to each other in one item.
                Assert.Contains("routeNameText  \"经典一日游\"\n      processText  \"1/3\"", lines);
                Assert.Contains("placeCountText  \"3\"\n      timeText  \"约6小时\"", lines);

                app.Do("click RouteStationsGui/ListView/itemList/ItemTemplate(Clone)/detailBtnGo");
                Assert.True(app.WaitFor("路线详情", 5), app.Screen);
                var detail = app.Do("screen ThemeGui/Content");
                Assert.Contains("playTimeText  \"建议游玩约6小时\"", detail);
                Assert.Contains("orderText  \"第二站\"\n      nameText  \"钢琴博物馆\"", detail);
                app.Do("click ThemeGui/Header/GuiHeader(Clone)/_backBtnGo");
                app.Do("wait 1");

                // The pier must be chosen first.
                app.Do("click RouteStationsGui/ListView/itemList/ItemTemplate(Clone)/openBtnGo");
                Assert.True(app.WaitFor("内厝澳码头", 5), app.Screen);
                app.Do("click ChooseWharfGui/GetBtn");
                // Without a pier, the get button only shows a prompt and sends no cutover request.
                Assert.True(app.WaitFor("请选择您登岛的码头", 2), app.Screen);
                Assert.DoesNotContain("my-line-cutover", backend.Console);
                TakeLineFrom(app, 1);
                Assert.True(app.WaitFor("(1/3)", 5), app.Screen);
                Assert.Contains("/line/my-line-cutover?user_line_id=1&start_point=2", backend.Console);
                Assert.Contains("routeLine", app.Do("screen MapControl(Clone)/Direction"));

                const string notice = "screen RouteStationNotice(Clone)/views";
                // This fix is off the island, so the notice reports that the user has not landed
                // yet; the longer wait gives that notice time to appear.
                app.Do("send LocationManager LocResult 24.4800|118.1000");
                app.Do("wait 8");
                Assert.Contains("detail  \"您还未登岛。", app.Do(notice));
                // A fix at the second station marks it as just arrived, with its name and visit
                // time.
                app.Do("send LocationManager LocResult 24.4470|118.0640");
                app.Do("wait 3");
                var arrived = app.Do(notice);
                Assert.Contains("JustArrived", arrived);
                Assert.Contains("siteNameText  \"钢琴博物馆\"\n      minuteText  \"约40分钟\"", arrived);
                // A nearby fix moves the notice to the within-range view with the current and next
                // stations, and progress reaches 2/3.
                app.Do("send LocationManager LocResult 24.4425|118.0680");
                app.Do("wait 3");
                var within = app.Do(notice);
                Assert.Contains("curSiteName  \"钢琴博物馆\"\n    nextSiteName  \"皓月园\"", within);
                Assert.DoesNotContain("JustArrived", within);
                Assert.Contains("(2/3)", app.Do("screen RouteStationsGui/DetailView"));

                // The next stop's card on the map opens the stop.
                app.Do("click RouteStationNotice(Clone)/views/WithinRange/goNextSiteView/siteNameText");
                Assert.True(app.WaitFor("PoiSiteView", 5), app.Screen);
                app.Do("click instructionPop/PoiSiteView(Clone)/StateDetail");
                Assert.True(app.WaitFor("第三站", 5), app.Screen);
                var site = app.Do("screen SiteInfoGui");
                Assert.Contains("Name  \"皓月园\"\n  Complete  \"未到达\"\n  Intro  \"海边的郑成功纪念园", site);
                Assert.Contains("_numText  \"公共卫生间\"", site);

                // Line 2 has its own two stations, and line 1's stops done are not counted on it.
                app.Do("click SiteInfoGui/Header/GuiHeader(Clone)/_backBtnGo");
                App.LetClickGuardPass();
                app.Do("click RouteStationsGui/DetailView/More");
                Assert.True(app.WaitFor("processText  \"2/3\"", 5), app.Screen);
                App.LetClickGuardPass();
                app.Do("click RouteStationsGui/ListView/itemList/ItemTemplate(Clone)[1]/openBtnGo");
                // Opening another line while one is in progress asks for confirmation, then
                // returns to the pier screen.
                Assert.True(app.WaitFor("是否切换行程", 5), app.Screen);
                app.Do("click newShowpop1/okBtn");
                Assert.True(app.WaitFor("ChooseWharfGui", 5), app.Screen);
                TakeLineFrom(app, 1);
                Assert.True(app.WaitFor("(0/2)", 5), app.Screen);
                var second = app.Do("screen RouteStationsGui/DetailView");
                Assert.Contains("RouteName  \"琴岛半日游\"", second);
                Assert.Contains("StationName  \"<color=#999999FF>钢琴博物馆</color>\"\n      Order  \"第一站\"", second);
                Assert.DoesNotContain("日光岩", second);
                // The \s+ parts accept any indentation between the fields, and NoComplete marks
                // the first station as still open on the map.
                Assert.Matches("Name  \"钢琴博物馆\"\\s+NameText  \"钢琴博物馆\"\\s+NoComplete\\s+Num  \"1\"", app.Do("screen MapControl(Clone)"));
                app.Do("send LocationManager LocResult 24.4470|118.0640");
                app.Do("wait 3");
                Assert.Contains("本次行程共2站", app.Do(notice));
                app.Do("click MainGui/ScenicSpotCardsBtn");
                Assert.True(app.WaitFor("当前行程：琴岛半日游", 5), app.Screen);
                Assert.Contains("ProcessText  \"1/2\"", app.Do("screen JourneyFigureGui"));
            }
        }
    }
}
