/*
 * Walks a logged-in user through self-guided tour packages: the package list and a detail with
 * comments, a category list filtered by theme tag, the used-package record with its code and gift,
 * and a refused activation code. It starts from ShopSteps.LogInAndPickCity and ShopSteps.OpenMine.
 * Each step leans on the screen state the previous one left, so the back buttons are clicked in
 * reverse order of opening.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace TaldeTec.Tests
{
    public class TourPackageTests
    {
        [Fact]
        public void PackagesListDetailCodeAndRefusedActivation()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                ShopSteps.LogInAndPickCity(app, backend);
                app.Do("click MainFooter(Clone)/_footerBtns/ScenicSpot");
                app.Do("click SelfGuidedTourGui/SetMealBtn");
                Assert.True(app.WaitFor("鼓浪屿亲子研学套餐", 5), app.Screen);
                app.Do("click PackageGuideGui/KownBtn");
                // Flow0 is the first column of the waterfall list, and the click opens the first
                // package shown there.
                app.Do("click SelfGuidePackageGui/WaterFlowView/WaterfallTableView/ScrollRect/Content/Flow0/SelfGuidePackgeItem(Clone)");
                Assert.True(app.WaitFor("¥59.90", 5), app.Screen);
                var detail = app.Do("screen SelfGuideDetailGui");
                // The sales count and price are read from the detail dump as a name and its quoted
                // value.
                Assert.Contains("BuySum  \"128\"", detail);
                Assert.Contains("BuyMoney  \"¥39.9\"", detail);
                app.Do("click SelfGuideDetailGui/topView/DuideTourSelect/Items/Comment/text");
                Assert.True(app.WaitFor("讲解很详细，跟着路线走不迷路。", 5), app.Screen);
                app.Do("click SelfGuideDetailGui/Header/GuiHeader(Clone)/_backBtnGo");

                // A category's packages go by the screening's theme tag too.
                app.Do("click SelfGuidePackageGui/ThemeContent/ItemTemplate(Clone)[1]");
                Assert.True(app.WaitFor("SelfGuidePackageNextGui", 5), app.Screen);
                // Both constants are built by concatenation, so theme plus an index such as [0]
                // picks one tag in the first condition group.
                const string screening = "SelfGuidePackageNextGui/screeningView/", list = "screen SelfGuidePackageNextGui/WaterFlowView";
                const string theme = "click " + screening + "conditionList/ItemTemplate(Clone)[0]/Content/ItemTemplate(Clone)";
                app.Do("wait 2");
                Assert.Contains("鼓浪屿亲子研学套餐", app.Do(list));
                app.Do("click SelfGuidePackageNextGui/ScreeningBtn");
                app.Do(theme + "[0]");
                app.Do("click " + screening + "sureBtnGo");
                app.Do("wait 2");
                // Picking tag 0 sends theme 1 in the request, and the list then lacks the package.
                Assert.Contains("\"theme\":\"1\"", backend.Console);
                Assert.DoesNotContain("鼓浪屿亲子研学套餐", app.Do(list));
                App.LetClickGuardPass();
                app.Do("click SelfGuidePackageNextGui/ScreeningBtn");
                // After the screening is reopened and tag 1 is also clicked, the package comes
                // back.
                app.Do(theme + "[1]");
                app.Do("click " + screening + "sureBtnGo");
                app.Do("wait 2");
                Assert.Contains("鼓浪屿亲子研学套餐", app.Do(list));
                app.Do("click SelfGuidePackageNextGui/WaterFlowView/WaterfallTableView/ScrollRect/Content/Flow0/SelfGuidePackgeItem(Clone)");
                Assert.True(app.WaitFor("¥79.90", 5), app.Screen);
                app.Do("click SelfGuideDetailGui/contentView/ImageTextBtn");
                Assert.True(app.WaitFor("边走边记，完成琴岛研学任务。", 5), app.Screen);
                app.Do("click SelfGuideImageTextGui/Header/GuiHeader(Clone)/_backBtnGo");
                app.Do("click SelfGuideDetailGui/Header/GuiHeader(Clone)/_backBtnGo");
                app.Do("click SelfGuidePackageNextGui/Header/GuiHeader(Clone)/_backBtnGo");
                // Each back button closes the screen opened last, so the order reverses the way
                // in.
                app.Do("click SelfGuidePackageGui/Header/GuiHeader(Clone)/_backBtnGo");

                ShopSteps.OpenMine(app);
                app.Do("click MineToolFrame/TourUse");
                Assert.True(app.WaitFor("checkBtnGo", 5), app.Screen);
                app.Do("click SelfGuideTourGui/ScrollView/IrregularTableView/Content/SelfGuideTourRecordItem(Clone)/contentView/contents/ItemTemplate(Clone)/checkBtnGo");
                // The first record's check button shows the package code.
                Assert.True(app.WaitFor("CodeNum  \"GLY20261201A01\"", 5), app.Screen);
                app.Do("click SelfGuideCodeGui/CloseBtn");
                // The postcard's gift lists the postcard's own code only.
                app.Do("click SelfGuideTourGui/ScrollView/IrregularTableView/Content/SelfGuideTourRecordItem(Clone)/contentView/contents/ItemTemplate(Clone)[2]/getBtnGo");
                Assert.True(app.WaitFor("SelfGuidePresentGui", 5), app.Screen);
                // Regex.Matches counts every NamText field in the dump, and Assert.Single needs
                // exactly one.
                Assert.Single(Regex.Matches(app.Do("screen SelfGuidePresentGui/presents"), "NamText"));
                app.Do("click SelfGuidePresentGui/CloseBtn");
                app.Do("click SelfGuideTourGui/Header/GuiHeader(Clone)/_backBtnGo");

                app.Do("click MineToolFrame/Code");
                Assert.True(app.WaitFor("ActivateVipGui", 5), app.Screen);
                // With the input empty, activation shows an error and stays on the screen.
                app.Do("click ActivateVipGui/ActivateBtn");
                Assert.True(app.WaitFor("兑换码错误", 2), app.Screen);
                App.LetClickGuardPass();
                app.Do("type ActivateVipGui/CodeInput GLY2026");
                app.Do("click ActivateVipGui/ActivateBtn");
                // A typed code goes out in the redeem request; the backend refuses it and the
                // activation screen stays open.
                Assert.True(app.WaitFor("兑换码无效", 5), app.Screen);
                Assert.Contains("POST /api/goods/redeem-now {\"code\":\"GLY2026\"}", backend.Console);
                Assert.Contains("ActivateVipGui", app.Screen);
            }
        }
    }
}
