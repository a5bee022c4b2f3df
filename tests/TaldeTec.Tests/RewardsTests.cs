using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TaldeTec.Tests
{
    /// <summary>The Mine page's rewards: awards, gold and levels, daily sign-in, the lottery, mail, activities.</summary>
    public class RewardsTests
    {
        const string Phone = "13800000001";

        /// <summary>From the first-run guide through the phone login to the Mine page.</summary>
        static void LogInToMine(App app, Backend backend)
        {
            Assert.True(app.WaitFor("FirstGuideGui", 20), app.Screen);
            app.Do("click FirstGuideGui/Btn");
            Assert.True(app.WaitFor("LoginGui", 5), app.Screen);
            app.Do("type LoginGui/LoginByCode/_UsernameInput " + Phone);
            app.Do("click LoginGui/LoginByCode/_GetCodeButton/QtButton");
            app.Do("wait 1");
            app.Do("type LoginGui/LoginByCode/_CodeInput " + backend.CodeFor(Phone));
            app.Do("click LoginGui/LoginBtn");
            Assert.True(app.WaitFor("MainFooter", 10), app.Screen);
            app.Do("click MainFooter(Clone)/_footerBtns/Mine");
            Assert.True(app.WaitFor("我的兑换券", 5), app.Screen);
        }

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
                Assert.True(app.WaitFor("我的兑换券 2张", 5), app.Screen);
                app.Do("click MineGui/MyAwardFrame");
                Assert.True(app.WaitFor("钢琴博物馆纪念徽章", 5), app.Screen);
                const string rows = "AllAwardGui/AwardView/AwardPanel(Clone)/View/awardViewGo/content/";

                app.Do("click " + rows + "item(Clone)[0]/Awards1/_awardBtnGo");
                Assert.True(app.WaitFor("鼓浪屿游客服务中心", 5), app.Screen);
                var screen = app.Do("screen UseAwardGui");
                Assert.Contains("Name  \"鼓浪屿明信片\"", screen);
                Assert.Contains("Code  \"GLY20261205002\"", screen);
                Assert.Contains("AvailableTime  \"每日 08:30-17:30\"", screen);
                Assert.Contains("EffectiveTime  \"限2027.03.31前兑换\"", screen);
                app.Do("click UseAwardGui/SendBtn01");
                app.Do("click UseAwardGui/SendBtn02");
                Assert.True(app.WaitFor("我的兑换券 1张", 5), app.Screen);
                Assert.DoesNotContain("UseAwardGui", app.Screen);
                Assert.True((bool)Record(backend, "GET /my/exchange-award-list", 2)["is_use"]);

                // The badge was used before: the server refuses it and the confirmation stays open.
                app.Do("click " + rows + "item(Clone)[1]/Awards0/_awardBtnGo");
                Assert.True(app.WaitFor("钢琴博物馆售票处", 5), app.Screen);
                app.Do("click UseAwardGui/SendBtn01");
                app.Do("click UseAwardGui/SendBtn02");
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
                Assert.Contains("GradeSum  \"100\"", app.Screen);
                app.Do("click MineGui/UserLevel");
                Assert.True(app.WaitFor("鼓浪屿达人", 5), app.Screen);
                app.Do("click PlayLevelGui/CloseFrame");
                app.Do("click PlayLevelGui/LevelItems1");
                Assert.True(app.WaitFor("游览景点", 5), app.Screen);
                Assert.Contains("Sum  \" (2/3)\"", app.Do("screen PlayLevelGui/FrameView"));
                app.Do("click PlayLevelGui/Header/GuiHeader(Clone)/_backBtnGo");

                app.Do("click MineGui/Lottery");
                Assert.True(app.WaitFor("GradeBg", 5), app.Screen);
                app.Do("click LotteryGui/GradeBg");
                Assert.True(app.WaitFor("GradeTaskTypeGui", 5), app.Screen);
                app.Do("click GradeTaskTypeGui/Type2");
                Assert.True(app.WaitFor("分享一次游览照片", 5), app.Screen);
                const string rows = "ActivityCommonTaskGui/View/content/item(Clone)";
                Assert.Contains("CurrentText  \"0/1\"", app.Do("screen " + rows + "[1]"));

                // A task not done yet pays nothing; a done one pays its ten gold.
                app.Do("click " + rows + "[1]");
                app.Do("wait 1");
                Assert.DoesNotContain("get-task-award", backend.Console);
                app.Do("click " + rows + "[0]");
                Assert.True(app.WaitFor("GradeSum  \"110\"", 5), app.Screen);
                Assert.Contains("GET /api/task/get-task-award?id=1", backend.Console);
                Assert.DoesNotContain("get-task-award?id=2", backend.Console);
            }
        }
    }
}
