using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace TaldeTec.Tests
{
    public class AreaMapTests
    {
        static int Downloads(Backend backend, string file)
        {
            return Regex.Matches(backend.Console, "GET /assetBundles/[^ ]*/" + Regex.Escape(file) + "\n").Count;
        }

        [Fact]
        public void MainTabDownloadsTheAreaMapOnceAndAgainWhenItsMd5IsWrong()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                MapTests.LogIn(app, backend);
                Assert.True(app.WaitFor("ChangeCityGui", 10), app.Screen);
                app.Do("click ChangeCityGui/AllCityView/350203");
                Assert.True(app.WaitFor("鼓浪屿", 5), app.Screen);
                var bundle = Path.Combine(app.DataFolder, "area_1");
                File.WriteAllText(bundle, "an older map");

                app.Do("click MainFooter(Clone)/_footerBtns/Main");
                Assert.True(app.WaitFor("正在绘制地图100%", 10), app.Screen);
                Assert.True(app.WaitFor("皓月园", 10), app.Screen);
                Assert.DoesNotContain("AreaLoadingGui", app.Screen);
                Assert.Equal(64 * 1024, new FileInfo(bundle).Length);
                Assert.Equal(1, Downloads(backend, "area_1"));
                Assert.Equal(1, Downloads(backend, "area_1.manifest"));

                app.Do("click MainFooter(Clone)/_footerBtns/ScenicSpot");
                app.Do("click MainFooter(Clone)/_footerBtns/Main");
                app.Do("wait 2");
                Assert.Equal(1, Downloads(backend, "area_1"));

                app.Do("click MainFooter(Clone)/_footerBtns/ScenicSpot");
                app.Do("click SelfGuidedTourGui/SelectAreaBtn");
                Assert.True(app.WaitFor("ChangeCityGui", 5), app.Screen);
                app.Do("click ChangeCityGui/AllCityView/350206");
                Assert.True(app.WaitFor("五缘湾", 5), app.Screen);
                App.LetClickGuardPass();
                app.Do("click MainFooter(Clone)/_footerBtns/Main");
                Assert.True(app.WaitFor("正在绘制地图100%", 10), app.Screen);
                app.Do("wait 2");
                Assert.Equal(1, Downloads(backend, "area_3"));
                Assert.True(File.Exists(Path.Combine(app.DataFolder, "area_3.manifest")));
            }
        }
    }
}
