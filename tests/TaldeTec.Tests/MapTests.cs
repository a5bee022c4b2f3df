using Xunit;

namespace TaldeTec.Tests
{
    public class MapTests
    {
        /// <summary>Picks the first city (its first scenic area) in the chooser that opens by itself after a first login.</summary>
        internal static void PickCity(App app)
        {
            Assert.True(app.WaitFor("ChangeCityGui", 10), app.Screen);
            app.Do("click ChangeCityGui/AllCityView/350203");
            Assert.True(app.WaitFor("鼓浪屿", 5), app.Screen);
        }

        /// <summary>Logs in, picks the first city and opens the Main tab's map.</summary>
        internal static void OpenMap(App app, Backend backend, string phone = "13800000001")
        {
            LoginTests.LogIn(app, backend, phone);
            PickCity(app);
            app.Do("click MainFooter(Clone)/_footerBtns/Main");
            Assert.True(app.WaitFor("皓月园", 10), app.Screen);
        }

        [Fact]
        public void MainPageShowsTheMapItsCardsCategoriesAndLocation()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                OpenMap(app, backend);
                var map = app.Do("screen MapControl(Clone)");
                Assert.Contains("日光岩探秘", map);
                Assert.Contains("内厝澳码头", map);

                const string toilet = "click MapControl(Clone)/mapPosStateList2/PublicItem1/PublicState(Clone)";
                app.Do(toilet);
                app.Do("wait 1");
                var card = app.Do("screen MapControl(Clone)/instructionPop");
                Assert.Contains("日光岩公厕", card);
                Assert.Contains("168米|", card);

                // A place marker opens its own card.
                App.LetClickGuardPass();
                app.Do("click MapControl(Clone)/mapPosStateList2/PlaceItem/PlaceState(Clone)");
                app.Do("wait 1");
                Assert.Contains("皓月园是纪念民族英雄郑成功的海滨园林", app.Do("screen MapControl(Clone)/instructionPop"));

                // A fix off the island gives no distance; one on it moves the user and the distances.
                app.Do("send LocationManager LocResult 24.4800|118.1000");
                App.LetClickGuardPass();
                app.Do(toilet);
                app.Do("wait 1");
                card = app.Do("screen MapControl(Clone)/instructionPop");
                Assert.DoesNotContain("米|", card);
                Assert.Contains("鼓浪屿晃岩路", card);
                app.Do("send LocationManager LocResult 24.4470|118.0640");
                App.LetClickGuardPass();
                app.Do(toilet);
                app.Do("wait 1");
                Assert.Contains("91米|", app.Do("screen MapControl(Clone)/instructionPop"));

                app.Do("click GuideBtnList(Clone)/BtnList/ItemTemplate(Clone)");
                app.Do("wait 1");
                var list = app.Do("screen PPlaceBottomViewGui(Clone)");
                Assert.Contains("已开启【美食】点位", list);
                Assert.True(list.IndexOf("叶氏麻糍") < list.IndexOf("龙头路海鲜餐厅"), list);
                Assert.Contains("55米|", list);

                app.Do("click MainGui/DirectionHint");
                Assert.DoesNotContain("DirectionHint", app.Screen);

                app.Do("click MainFooter(Clone)/_footerBtns/Mine");
                Assert.True(app.WaitFor("MineGui", 5), app.Screen);

                // An explore point on a place wears the place's sign, and the place is still found:
                // the package's location button opens 日光岩's card.
                Assert.Contains("AreaIcon", ExploreTests.Marker(app, "日光岩探秘"));
                app.Do("click MineToolFrame/TourUse");
                Assert.True(app.WaitFor("locationGo", 5), app.Screen);
                app.Do("click SelfGuideTourRecordItem(Clone)/contentView/contents/ItemTemplate(Clone)/LocationGroup/locationGo");
                app.Do("wait 2");
                Assert.Contains("PlaceName  \"日光岩\"", app.Do("screen MapControl(Clone)/instructionPop"));
            }
        }
    }
}
