/*
 * Checks that the Main tab downloads an area's map bundle and manifest once, downloads the bundle
 * again when the stored copy is wrong, and that a second start on the same data folder downloads
 * nothing new. Each check counts GET lines in the backend's console log.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace TaldeTec.Tests
{
    public class AreaMapTests
    {
        /// <summary>
        /// Escaping the name makes its dot literal. The closing newline keeps "area_1" from also
        /// counting "area_1.manifest".
        /// </summary>
        static int Requests(Backend backend, string file)
        {
            return Regex.Matches(backend.Console, "GET /assetBundles/[^ ]*/" + Regex.Escape(file) + "\n").Count;
        }

        [Fact]
        public void MainTabDownloadsAnAreaMapOnceAndAgainWhenItsMd5IsWrong()
        {
            var folder = App.NewDataFolder();
            using (var backend = new Backend())
            {
                using (var app = new App(folder))
                {
                    LoginTests.LogIn(app, backend);
                    Assert.True(app.WaitFor("ChangeCityGui", 10), app.Screen);
                    app.Do("click ChangeCityGui/AllCityView/350203");
                    Assert.True(app.WaitFor("鼓浪屿", 5), app.Screen);
                    var bundle = Path.Combine(folder, "area_1");
                    // A short file in place of the bundle makes its MD5 wrong, so opening Main
                    // must fetch the 64 KiB bundle again.
                    File.WriteAllText(bundle, "an older map");

                    app.Do("click MainFooter(Clone)/_footerBtns/Main");
                    Assert.True(app.WaitFor("正在绘制地图100%", 20), app.Screen);
                    Assert.True(app.WaitFor("皓月园", 10), app.Screen);
                    Assert.DoesNotContain("AreaLoadingGui", app.Screen);
                    Assert.Equal(64 * 1024, new FileInfo(bundle).Length);
                    Assert.Equal(1, Requests(backend, "area_1"));
                    Assert.Equal(1, Requests(backend, "area_1.manifest"));

                    app.Do("click MainFooter(Clone)/_footerBtns/ScenicSpot");
                    app.Do("click SelfGuidedTourGui/SelectAreaBtn");
                    Assert.True(app.WaitFor("ChangeCityGui", 5), app.Screen);
                    app.Do("click ChangeCityGui/AllCityView/350206");
                    Assert.True(app.WaitFor("五缘湾", 5), app.Screen);
                    // Without this pause, the second Main click would come too soon and be
                    // dropped.
                    App.LetClickGuardPass();
                    app.Do("click MainFooter(Clone)/_footerBtns/Main");
                    Assert.True(app.WaitFor("正在绘制地图100%", 20), app.Screen);
                    Assert.True(app.WaitFor("皓月园", 10), app.Screen);
                    Assert.Equal(1, Requests(backend, "area_3"));
                }
                // The next start finds the chosen area's files and their MD5 right: no download.
                using (var app = new App(folder))
                {
                    Assert.True(app.WaitFor("MainFooter", 20), app.Screen);
                    Assert.StartsWith("clicked", app.Do("click MainFooter(Clone)/_footerBtns/Main"));
                    Assert.True(app.WaitFor("皓月园", 10), app.Screen);
                    // One request for each of the two starts.
                    Assert.Equal(2, Requests(backend, "AbCloudInfos.json"));
                    // Still 1: the restart reused the area_3 files already on disk.
                    Assert.Equal(1, Requests(backend, "area_3"));
                }
            }
            Directory.Delete(folder, true);
        }
    }
}
