/*
 * Checks sharing from the level page and from a figure set. A share answered Cancel reports
 * nothing, and one that goes through reports share-event with a type. The level card is saved as a
 * png into the app's Gallery folder. The figure test ends by checking that player.log holds no
 * Exception.
 */
using System.IO;
using Xunit;

namespace TaldeTec.Tests
{
    public class ShareTests
    {
        [Fact]
        public void ALevelIsSharedAfterACancelAndItsCardSavedToTheGallery()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                MineTests.LogInAndOpenMine(app, backend);
                app.Do("click Mine/PanelParent/MineGui");
                Assert.True(app.WaitFor("PlayLevelGui", 5), app.Screen);
                app.Do("click PlayLevelGui/Share");
                Assert.True(app.WaitFor("SharePanel(Clone)", 5), app.Screen);
                const string panel = "PlayLevelGui/ShareView/Bottom/SharePanel(Clone)/";

                // The user cancels in the other app: nothing is reported, nothing is shown.
                app.Do("send ShareService AnswerNext Cancel");
                app.Do("click " + panel + "ShareWXBtn");
                app.Do("wait 2");
                Assert.DoesNotContain("share-event", backend.Console);
                Assert.DoesNotContain("分享成功", app.Screen);

                App.LetClickGuardPass();
                app.Do("click " + panel + "ShareWXBtn");
                Assert.True(app.WaitFor("分享成功！True", 5), app.Screen);
                Assert.Contains("GET /api/event/share-event?type=2", backend.Console);

                app.Do("wait 2");
                app.Do("click " + panel + "DownloadBtn");
                Assert.True(app.WaitFor("保存到本地相册", 5), app.Screen);
                // Exactly one png is found under Gallery, counting every subfolder.
                Assert.Single(Directory.GetFiles(Path.Combine(app.DataFolder, "Gallery"), "*.png", SearchOption.AllDirectories));
            }
        }

        [Fact]
        public void AFigureCardAndAFigureSetAreSharedFromTheSet()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                MineTests.LogInAndOpenMine(app, backend);
                app.Do("click MainGui/FigureSetMealBtn");
                Assert.True(app.WaitFor("琴岛地标", 5), app.Screen);
                app.Do("click FigureSetMealGui/_setMealList/ItemTemplate(Clone)");
                Assert.True(app.WaitFor("林尔嘉", 5), app.Screen);

                app.Do("click PathKnapsackGui/View/tableViewGo/Content/cellTemplate(Clone)/Items0/_icon");
                Assert.True(app.WaitFor("FigureDetailGui", 5), app.Screen);
                app.Do("click FigureDetailGui/ShareBtn");
                Assert.True(app.WaitFor("FigureShareInfoView(Clone)", 5), app.Screen);
                // Sharing a single figure card reports type 2. Sharing the whole set reports type
                // 1.
                app.Do("click ShareGui/Bottom/SharePanel(Clone)/ShareQQBtn");
                app.Do("wait 1");
                Assert.Contains("GET /api/event/share-event?type=2", backend.Console);
                app.Do("click ShareGui/Bottom/SharePanel(Clone)/Cancle");
                app.Do("click FigureDetailGui/Close");

                app.Do("click PathKnapsackGui/ShareBtn");
                // The set's share page shows two of four cards collected.
                Assert.True(app.WaitFor("收集进度2/4", 5), app.Screen);
                app.Do("click RouteFigureShareGui/Bottom/SharePanel(Clone)/ShareWXBtn");
                app.Do("wait 1");
                Assert.Contains("GET /api/event/share-event?type=1", backend.Console);

                // The set's fourth card lies in a second row, below the one that fits: a swipe brings it in.
                Assert.DoesNotContain("钢琴", app.Do("screen PathKnapsackGui"));
                app.Do("swipe PathKnapsackGui/View/tableViewGo 0 400");
                Assert.True(app.WaitFor("钢琴", 2), app.Screen);
                // The start, the login, the Mine page and the figure screens ran without an error.
                Assert.DoesNotContain("Exception", File.ReadAllText(Path.Combine(app.DataFolder, "player.log")));
            }
        }
    }
}
