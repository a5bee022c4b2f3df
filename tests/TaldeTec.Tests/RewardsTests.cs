/*
 * Drives the Mine page's reward screens against a local Backend and checks two things: what the
 * screens show and what the backend logged or stored. Each test opens a Backend and an App, logs
 * in through LogInToMine, then taps with app.Do and waits with app.WaitFor, using the current
 * screen dump as the failure message. Some tests change the backend's stored answers before login,
 * such as the gold amount or the share status, so the app reads them. Record reads a stored list
 * back after a tap to confirm the server-side change. Server.Push sends server-started events such
 * as mail, and backend.Console shows which requests were made.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>The Mine page's rewards: awards, gold and levels, daily sign-in, the lottery, mail, activities.</summary>
    public class RewardsTests
    {
        /// <summary>From the first-run guide through the phone login, a name and an avatar, to the Mine page.</summary>
        static void LogInToMine(App app, Backend backend)
        {
            // Unlike PlaceDetailsTests.OpenMap, this login taps SetGuide on the name screen before
            // the name and avatar, and goes to the Mine tab instead of picking a city. The final
            // wait for the coupon text confirms that the Mine page has loaded.
            LoginTests.SendPhoneAndCode(app, backend);
            Assert.True(app.WaitFor("FirstLoginSetName", 10), app.Screen);
            app.Do("click FirstLoginSetName/SetGuide");
            LoginTests.NameAndAvatar(app);
            Assert.True(app.WaitFor("MainFooter", 10), app.Screen);
            app.Do("click MainFooter(Clone)/_footerBtns/Mine");
            Assert.True(app.WaitFor("我的兑换券", 5), app.Screen);
        }

        /// <summary>
        /// Finds a stored record by its integer id in the list the backend keeps under a request
        /// key such as "GET /my/exchange-award-list". First throws when no JObject matches, so a
        /// missing record fails the test instead of yielding null. Each record checked before the
        /// match must have an id that casts to int.
        /// </summary>
        static JObject Record(Backend backend, string list, int id)
        {
            return backend.Server.Store.List(list).OfType<JObject>().First(x => (int)x["id"] == id);
        }

        [Fact]
        public void AnAwardIsUsedFromTheListAndAUsedOneIsRefused()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                LogInToMine(app, backend);
                // The Mine page counts two coupons before any is used. Using one must bring the
                // count down to one.
                Assert.True(app.WaitFor("我的兑换券 2张", 5), app.Screen);
                app.Do("click MineGui/MyAwardFrame");
                Assert.True(app.WaitFor("钢琴博物馆纪念徽章", 5), app.Screen);
                // Common path to the award list's rows. Index [0] picks the first row and [1] the
                // second, and Awards1 or Awards0 picks the award cell inside that row.
                const string rows = "AllAwardGui/AwardView/AwardPanel(Clone)/View/awardViewGo/Content/";

                app.Do("click " + rows + "item(Clone)[0]/Awards1/_awardBtnGo");
                Assert.True(app.WaitFor("鼓浪屿游客服务中心", 5), app.Screen);
                // The dialog is dumped once, and the name, code, opening hours and expiry are all
                // checked against that one dump.
                var screen = app.Do("screen UseAwardGui");
                Assert.Contains("Name  \"鼓浪屿明信片\"", screen);
                Assert.Contains("Code  \"GLY20261205002\"", screen);
                Assert.Contains("AvailableTime  \"每日 08:30-17:30\"", screen);
                Assert.Contains("EffectiveTime  \"限2037.03.31前兑换\"", screen);
                // The award is used only after both taps, SendBtn01 then SendBtn02. After them the
                // count drops to one and UseAwardGui closes.
                app.Do("click UseAwardGui/SendBtn01");
                app.Do("click UseAwardGui/SendBtn02");
                Assert.True(app.WaitFor("我的兑换券 1张", 5), app.Screen);
                Assert.DoesNotContain("UseAwardGui", app.Screen);
                // The stored award with id 2 now has is_use true, so the tap reached the server
                // and did not only change the screen.
                Assert.True((bool)Record(backend, "GET /my/exchange-award-list", 2)["is_use"]);

                // The badge was used before: the server refuses it and the confirmation stays open.
                app.Do("click " + rows + "item(Clone)[1]/Awards0/_awardBtnGo");
                Assert.True(app.WaitFor("钢琴博物馆售票处", 5), app.Screen);
                app.Do("click UseAwardGui/SendBtn01");
                app.Do("click UseAwardGui/SendBtn02");
                // A refusal brings up nothing new to wait for, so a fixed wait comes first. Then
                // the dialog must still be open and the count still one.
                app.Do("wait 2");
                Assert.Contains("UseAwardGui", app.Screen);
                Assert.Contains("我的兑换券 1张", app.Screen);
            }
        }

        [Fact]
        public void LevelsShowTheirConditionsAndADoneTaskPaysItsGold()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                LogInToMine(app, backend);
                // The user starts with 100 gold. The done task's ten gold later makes it 110.
                Assert.Contains("GradeSum  \"100\"", app.Screen);
                app.Do("click MineGui/UserLevel");
                Assert.True(app.WaitFor("鼓浪屿达人", 5), app.Screen);
                app.Do("click PlayLevelGui/CloseFrame");
                app.Do("click PlayLevelGui/LevelItems1");
                Assert.True(app.WaitFor("游览景点", 5), app.Screen);
                // Sum shows a level condition's progress as done out of needed, here two of three.
                Assert.Contains("Sum  \" (2/3)\"", app.Do("screen PlayLevelGui/FrameView"));
                app.Do("click PlayLevelGui/Header/GuiHeader(Clone)/_backBtnGo");

                app.Do("click MineGui/Lottery");
                Assert.True(app.WaitFor("GradeBg", 5), app.Screen);
                app.Do("click LotteryGui/GradeBg");
                Assert.True(app.WaitFor("GradeTaskTypeGui", 5), app.Screen);
                app.Do("click GradeTaskTypeGui/Type2");
                Assert.True(app.WaitFor("分享一次游览照片", 5), app.Screen);
                const string rows = "ActivityCommonTaskGui/View/Content/item(Clone)";
                // The second row (index 1) is a task at 0/1, so it is not done. The first row
                // (index 0) is the done one that gets paid below.
                Assert.Contains("CurrentText  \"0/1\"", app.Do("screen " + rows + "[1]"));
                // The third task lies below the rows that fit: a swipe brings it in, and one back the first rows.
                Assert.DoesNotContain("收集3张人物卡", app.Do("screen ActivityCommonTaskGui"));
                // A swipe of 0 500 on the view scrolls the third task into sight within two
                // seconds. The opposite swipe brings the first rows back, so the indexed taps
                // below hit rows 0 and 1.
                app.Do("swipe ActivityCommonTaskGui/View 0 500");
                Assert.True(app.WaitFor("收集3张人物卡", 2), app.Screen);
                app.Do("swipe ActivityCommonTaskGui/View 0 -500");

                // A task not done yet pays nothing; a done one pays its ten gold.
                app.Do("click " + rows + "[1]");
                app.Do("wait 1");
                // The tap on the undone row must send no get-task-award request at all. The
                // one-second wait gives such a request time to appear in the console.
                Assert.DoesNotContain("get-task-award", backend.Console);
                app.Do("click " + rows + "[0]");
                // 100 + 10 = 110 once the done task's award is paid.
                Assert.True(app.WaitFor("GradeSum  \"110\"", 5), app.Screen);
                Assert.Contains("GET /api/task/get-task-award?id=1", backend.Console);
                // Only task 1 was claimed. The earlier tap on the undone row did not claim task 2.
                Assert.DoesNotContain("get-task-award?id=2", backend.Console);
            }
        }

        [Fact]
        public void TheDailySignInPaysTheDaysGoldAndStaysSignedAfterARestart()
        {
            // Both App instances share one data folder, so the second start finds what the first
            // one stored. The folder is deleted after both apps and the backend are disposed.
            var folder = App.NewDataFolder();
            using (var backend = new Backend())
            {
                using (var app = new App(folder))
                {
                    LogInToMine(app, backend);
                    Assert.True(app.WaitFor("GradeSum  \"100\"", 5), app.Screen);
                    app.Do("click MineGui/UserSignView/SignItem/ItemTemplate(Clone)[0]/Btn");
                    // The first day's button opens SignGui. Its Grade of 3 is the gold that
                    // signing pays: 100 + 3 = 103.
                    Assert.True(app.WaitFor("NextSign  \"已连续签到1天下次签到5\"", 5), app.Screen);
                    Assert.Contains("Grade  \"3\"", app.Do("screen SignGui"));
                    app.Do("click SignGui/SignBtn");
                    Assert.True(app.WaitFor("GradeSum  \"103\"", 5), app.Screen);
                    // After signing, the day's row shows OK and no longer has a Btn, so it cannot
                    // be signed again.
                    var row = app.Do("screen MineGui/UserSignView");
                    Assert.Contains("OK", row);
                    Assert.DoesNotContain("Btn", row);
                }
                using (var app = new App(folder))
                {
                    // The second app gets no login steps. It must reach MainFooter by itself, and
                    // its Mine row must still show OK with no Btn.
                    Assert.True(app.WaitFor("MainFooter", 20), app.Screen);
                    app.Do("click MainFooter(Clone)/_footerBtns/Mine");
                    Assert.True(app.WaitFor("OK", 5), app.Screen);
                    Assert.DoesNotContain("Btn", app.Do("screen MineGui/UserSignView"));
                }
            }
            System.IO.Directory.Delete(folder, true);
        }

        [Fact]
        public void TheWheelSpendsGoldNamesThePrizeAndRefusesASpinWithoutEnoughGold()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                // Gold is set to 15 in the stored user info before login. One ten-gold spin leaves
                // 5, which is short of a second spin.
                backend.Server.Store.Data("GET /user/info")["golds"][0]["amount"] = 15;
                LogInToMine(app, backend);
                app.Do("click MineGui/Lottery");
                Assert.True(app.WaitFor("每次转转需消耗10神奇币", 5), app.Screen);
                Assert.Contains("GradeSum  \"15\"", app.Do("screen LotteryGui"));

                // Pointer starts a spin. The shown gold drops from 15 to 5 as the prize is named.
                app.Do("click LotteryGui/Pointer");
                Assert.True(app.WaitFor("获得日光岩咖啡优惠券1张", 5), app.Screen);
                Assert.Contains("GradeSum  \"5\"", app.Do("screen LotteryGui"));
                app.Do("wait 8");
                // GetAwardBtn is tapped only after an eight-second wait following the spin.
                app.Do("click LotteryGui/GetAwardBtn");

                // Five gold left: the server answers 金币不足！ and the wheel does not turn.
                App.LetClickGuardPass();
                // The second spin is refused. The shortage message shows, and both the shown gold
                // and the stored amount stay at 5, so nothing was spent.
                app.Do("click LotteryGui/Pointer");
                Assert.True(app.WaitFor("神奇币不足", 5), app.Screen);
                Assert.Contains("GradeSum  \"5\"", app.Do("screen LotteryGui"));
                Assert.Equal(5, (int)backend.Server.Store.Data("GET /user/info")["golds"][0]["amount"]);

                // The record list holds both the prize won here and a second prize the backend
                // already listed.
                app.Do("click LotteryGui/RecordBtn");
                Assert.True(app.WaitFor("LotteryRecordGui", 5), app.Screen);
                var records = app.Do("screen LotteryRecordGui");
                Assert.Contains("日光岩咖啡优惠券x1", records);
                Assert.Contains("鼓浪屿明信片x1", records);
            }
        }

        [Fact]
        public void MailPushLightsTheDotAndTheMailboxOpensGetsAndClearsMail()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                LogInToMine(app, backend);
                // The Mine login has already asked for new messages. Before any push the red dot
                // does not exist, so the screen command answers with an error.
                Assert.Contains("GET /api/message/NewMessage", backend.Console);
                Assert.StartsWith("error", app.Do("screen NewMessageView/_redDot"));
                // Push's task result must be 1 for a mail event carrying 2. A second later the dot
                // exists, and screen returns only its name.
                Assert.Equal(1, backend.Server.Push("mail", 2).Result);
                app.Do("wait 1");
                Assert.Equal("_redDot", app.Do("screen NewMessageView/_redDot"));

                app.Do("click MineGui/EmailEntry");
                // The mailbox waits for the activity-reward mail. Its first row is the welcome
                // mail, and that row shows a time.
                Assert.True(app.WaitFor("活动奖励：游览打卡", 5), app.Screen);
                const string rows = "EmailGui/TableView/Content/item(Clone)";
                var first = app.Do("screen " + rows + "[0]");
                Assert.Contains("_title  \"欢迎来到鼓浪屿\"", first);
                Assert.Contains("_time  \"", first);

                // Opening the first mail shows a remaining-time notice and an award count of 1.
                // Getting the award sets is_get on stored mail 1 and removes the notice.
                app.Do("click " + rows + "[0]/_onclickGo");
                Assert.True(app.WaitFor("送您一张日光岩咖啡优惠券", 5), app.Screen);
                var detail = app.Do("screen EmailGui/_view");
                Assert.Contains("剩余领取时间", detail);
                Assert.Contains("Num  \"1\"", detail);
                app.Do("click EmailGui/_view/_getBtnImage");
                app.Do("wait 1");
                Assert.True((bool)Record(backend, "GET /mail/get-mail-list", 1)["is_get"]);
                Assert.DoesNotContain("剩余领取时间", app.Do("screen EmailGui/_view"));

                // Got already: a second tap sends nothing.
                App.LetClickGuardPass();
                app.Do("click EmailGui/_view/_getBtnImage");
                app.Do("wait 1");
                // Exactly one get-mail-award request is made in the whole test, so the second tap
                // on mail that was already got sent nothing.
                Assert.Single(System.Text.RegularExpressions.Regex.Matches(backend.Console, "get-mail-award"));

                // GetBtn marks stored mail 2 as got. DeleteBtn then empties the stored mail list,
                // and the activity-reward mail leaves the table.
                app.Do("click EmailGui/GetBtn");
                app.Do("wait 1");
                Assert.True((bool)Record(backend, "GET /mail/get-mail-list", 2)["is_get"]);
                app.Do("click EmailGui/DeleteBtn");
                app.Do("wait 1");
                Assert.Empty(backend.Server.Store.List("GET /mail/get-mail-list"));
                Assert.DoesNotContain("活动奖励：游览打卡", app.Do("screen EmailGui/TableView"));
            }
        }

        [Fact]
        public void TheActivityCentreSharesInvitesAndAPushShowsTheActivity()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                // The stored share answer. Its status is set false before login, so the first
                // share tap meets the daily limit toast. It is set true later on this same object,
                // and the next tap is expected to go through without a restart.
                var share = backend.Server.Store.Data("GET /activity/get-activity-share");
                share["status"] = false;
                LogInToMine(app, backend);
                app.Do("click MineGui/Lottery");
                Assert.True(app.WaitFor("GradeBg", 5), app.Screen);
                app.Do("click LotteryGui/GradeBg");
                Assert.True(app.WaitFor("GradeTaskTypeGui", 5), app.Screen);
                app.Do("click GradeTaskTypeGui/Type1");
                Assert.True(app.WaitFor("ActivityShareGui", 5), app.Screen);
                // The share page shows a reward of 5.
                Assert.Contains("Reward  \"5\"", app.Do("screen ActivityShareGui"));

                // Today's shares are used up: a toast, and nothing is shared.
                app.Do("click ActivityShareGui/ShareBtn");
                Assert.True(app.WaitFor("今日分享次数已达到上限", 3), app.Screen);
                Assert.DoesNotContain("ThirdShareGui", app.Screen);

                share["status"] = true;
                // Turning Share off and Invite on switches the activity page to invites, which
                // shows the twenty-gold reward. Turning Share on again goes back to the share
                // view.
                app.Do("toggle ActivityGui/Btns/Share off");
                app.Do("toggle ActivityGui/Btns/Invite on");
                Assert.True(app.WaitFor("金币*20", 5), app.Screen);
                app.Do("toggle ActivityGui/Btns/Share on");
                Assert.True(app.WaitFor("ActivityShareGui", 5), app.Screen);
                App.LetClickGuardPass();
                app.Do("click ActivityShareGui/ShareBtn");
                // A share that goes through opens ThirdShareGui. Choosing ShareMoments reports
                // share-event type 3, and a toast says the reward went by mail.
                Assert.True(app.WaitFor("ShareMoments", 5), app.Screen);
                app.Do("click ThirdShareGui(Clone)/ShareMoments");
                Assert.True(app.WaitFor("奖励已通过邮件发送", 5), app.Screen);
                Assert.Contains("GET /api/event/share-event?type=3", backend.Console);

                // The pushed activity is an array holding one free_buy activity with a poster and
                // one award. The single quotes are accepted by Json.NET's parser.
                var activity = JArray.Parse("[{'type':'free_buy','poster':'images/poster1.png','awards':[{'id':1,'name':'日光岩咖啡优惠券','image':'images/award1.png'}]}]");
                Assert.Equal(1, backend.Server.Push("activity", activity).Result);
                Assert.True(app.WaitFor("ActivityShowGui", 5), app.Screen);
                // Tapping GetSouvenirBtn closes ActivityShowGui within the one-second wait.
                app.Do("click ActivityShowGui/GetSouvenirBtn");
                app.Do("wait 1");
                Assert.DoesNotContain("ActivityShowGui", app.Screen);
            }
        }
    }
}
