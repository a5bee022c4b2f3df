/*
 * Covers two collection screens after a first login and a city pick. One is the journey of a
 * started tour line, with its cards, progress and reward. The other is the shop's exchanges.
 * Assertions check both the screen text and the server's console log, which shows which
 * set-figure-check and set-exchange calls were made.
 */
using Xunit;

namespace TaldeTec.Tests
{
    public class FigureTests
    {
        /// <summary>A first login and the first city, as in MapTests.</summary>
        static void LogInAndPickCity(App app, Backend backend)
        {
            LoginTests.SendPhoneAndCode(app, backend);
            MapTests.PickCity(app);
        }

        [Fact]
        public void TheChosenLinesJourneyShowsItsCardsProgressAndRewardAndACardIsMarkedSeen()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                LogInAndPickCity(app, backend);
                // The journey is the chosen line's: the user starts the line from their lines first.
                app.Do("click MainGui/ScenicSpotListsBtn");
                Assert.True(app.WaitFor("openBtnGo", 5), app.Screen);
                app.Do("click RouteStationsGui/ListView/itemList/ItemTemplate(Clone)/openBtnGo");
                Assert.True(app.WaitFor("ChooseWharfGui", 5), app.Screen);
                TourLineTests.TakeLineFrom(app, 0);
                app.Do("wait 1");

                app.Do("click MainGui/ScenicSpotCardsBtn");
                Assert.True(app.WaitFor("当前行程：经典一日游", 5), app.Screen);
                var journey = app.Do("screen JourneyFigureGui");
                // Progress reads 2/4, against the four cards listed below.
                Assert.Contains("ProcessText  \"2/4\"", journey);
                foreach (var card in new[] { "日光岩", "郑成功", "林尔嘉", "钢琴" }) Assert.Contains("nameText  \"" + card + "\"", journey);

                // A card not yet got opens without being marked; a new one got is marked seen.
                const string row = "click JourneyFigureGui/TableView/Content/item(Clone)";
                // Row [1], slot 0 is 钢琴, a card not yet got, and opening it must not post a check.
                // Row [0], slot 1 is 郑成功, a newly got card, and opening it posts figure_id 2. No
                // call for figure_id 4 may appear.
                app.Do(row + "[1]/Items0/icon");
                Assert.True(app.WaitFor("_InfoNameInput  \"钢琴\"", 5), app.Screen);
                app.Do("click FigureDetailGui/Close");
                App.LetClickGuardPass();
                app.Do(row + "[0]/Items1/icon");
                Assert.True(app.WaitFor("_InfoNameInput  \"郑成功\"", 5), app.Screen);
                Assert.Contains("POST /api/figure/set-figure-check {\"figure_id\":\"2\"}", backend.Console);
                Assert.DoesNotContain("{\"figure_id\":\"4\"}", backend.Console);
                app.Do("click FigureDetailGui/Close");

                app.Do("click JourneyFigureGui/Rewards/ItemTemplate(Clone)");
                Assert.True(app.WaitFor("SetmealRewardGui", 5), app.Screen);
                var reward = app.Do("screen SetmealRewardGui");
                // The reward popup shows 5 as its amount and the four-card unlock condition.
                Assert.Contains("Num  \"5\"", reward);
                Assert.Contains("图集解锁<color=#FFBA27>4</color>个图鉴可领取宝箱", reward);
            }
        }

        [Fact]
        public void TheShopListsTheExchangesAndOnlyACompleteCollectionIsExchanged()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                LogInAndPickCity(app, backend);
                app.Do("click MainFooter(Clone)/_footerBtns/Shop");
                Assert.True(app.WaitFor("鼓浪屿手绘明信片", 5), app.Screen);
                const string item = "CollectExchangeGui/CollectView/_hotTableViewGo/Content/item(Clone)";
                Assert.Contains("_NameInput  \"鼓浪屿文创优惠券\"", app.Do("screen " + item + "[0]"));
                // Row [1] shows 0/1 collected, so pressing it must send no set-exchange request.
                // Row [0] is then exchanged with exchange_id 1.
                Assert.Contains("_NumInput  \"0/1\"", app.Do("screen " + item + "[1]"));

                app.Do("click " + item + "[1]/_getBtnBg");
                app.Do("wait 1");
                Assert.DoesNotContain("set-exchange", backend.Console);

                app.Do("click " + item + "[0]/_getBtnBg");
                Assert.True(app.WaitFor("兑换成功", 5), app.Screen);
                Assert.Contains("POST /api/exchange/set-exchange?exchange_id=1", backend.Console);
                // After the exchange, the stored exchange's state is 0 and the row shows its gray
                // cover.
                Assert.Equal(0, (int)backend.Server.Store.List("GET /exchange/exchange-list")[0]["state"]);
                Assert.Contains("grayGo", app.Do("screen " + item + "[0]"));
            }
        }
    }
}
