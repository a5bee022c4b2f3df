using System.IO;
using Xunit;

namespace TaldeTec.Tests
{
    public class PlaceDetailsTests
    {
        /// <summary>A first login with a nickname, then the first city and the Main tab's map.</summary>
        internal static void OpenMap(App app, Backend backend)
        {
            LoginTests.SendPhoneAndCode(app, backend);
            Assert.True(app.WaitFor("FirstLoginSetName", 10), app.Screen);
            LoginTests.NameAndAvatar(app);
            MapTests.PickCity(app);
            app.Do("click MainFooter(Clone)/_footerBtns/Main");
            Assert.True(app.WaitFor("皓月园", 10), app.Screen);
        }

        /// <summary>Taps a point of the map and then its card's detail.</summary>
        internal static void OpenDetail(App app, string point, string card)
        {
            app.Do("click MapControl(Clone)/" + point);
            app.Do("wait 1");
            App.LetClickGuardPass();
            app.Do("click MapControl(Clone)/instructionPop/" + card);
        }

        internal static string Log(App app)
        {
            using (var s = new FileStream(Path.Combine(app.DataFolder, "player.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                return new StreamReader(s).ReadToEnd();
        }

        [Fact]
        public void PlaceDetailShowsCallsAndNarratesAndPublicPlacesOpenTheirPages()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                OpenMap(app, backend);
                // A public place without an image text (no name to pass) opens without a distance; a public-type one opens its own page.
                app.Do("click GuideBtnList(Clone)/BtnList/ItemTemplate(Clone)");
                app.Do("wait 1");
                app.Do("click PPlaceBottomViewGui(Clone)/TableView/Content/item(Clone)[1]");
                app.Do("wait 1");
                App.LetClickGuardPass();
                app.Do("click MapControl(Clone)/instructionPop/PoiPlaceView(Clone)");
                Assert.True(app.WaitFor("_PlaceNameInput  \"龙头路海鲜餐厅\"", 5), app.Screen);
                Assert.DoesNotContain("_distanceText", app.Do("screen PlaceInfoGui"));
                App.LetClickGuardPass();
                app.Do("click PlaceInfoGui/Header/GuiHeader(Clone)/_backBtnGo");
                app.Do("click PPlaceBottomViewGui(Clone)/TableView/Content/item(Clone)[0]");
                app.Do("wait 1");
                App.LetClickGuardPass();
                app.Do("click MapControl(Clone)/instructionPop/PoiPlaceView(Clone)");
                Assert.True(app.WaitFor("_TitleInput  \"叶氏麻糍\"", 5), app.Screen);
                Assert.Contains("现做花生芝麻麻糍", app.Do("screen PublicPlaceInfoGui"));
                app.Do("click PublicPlaceInfoGui/View/_BackBtnTarget");
                Assert.DoesNotContain("PublicPlaceInfoGui", app.Screen);

                // A place: its name, phone and intro, its narration, the call.
                OpenDetail(app, "mapPosStateList2/ExploreItem/ExploreState(Clone)", "PoiExploreView(Clone)");
                Assert.True(app.WaitFor("_PlaceNameInput  \"日光岩\"", 5), app.Screen);
                var page = app.Do("screen PlaceInfoGui");
                Assert.Contains("0592-2063215", page);
                Assert.Contains("海拔92.7米", page);
                Assert.Contains("GET /audio/place1.mp3", backend.Console);

                // The narration (a one-second blank clip) has played out; the button plays it again.
                app.Do("wait 2");
                app.Do("click PlaceInfoGui/View/_musicView");
                app.Do("wait 0.5");
                Assert.Matches("_proces  \\[fill 0\\.[1-9]", app.Do("screen PlaceInfoGui/View/_musicView"));

                app.Do("click PlaceInfoGui/PhoneBtn");
                Assert.Contains("0592-2063215", app.Do("screen PlaceInfoGui/Phone"));
                app.Do("click PlaceInfoGui/CallBtn");
                Assert.Contains("Application.OpenURL tel:0592-2063215", Log(app));
                app.Do("click PlaceInfoGui/Header/GuiHeader(Clone)/_backBtnGo");

                // A public place with an image text shows its distance.
                OpenDetail(app, "mapPosStateList2/PublicItem2/PublicState(Clone)", "PoiPlaceView(Clone)");
                Assert.True(app.WaitFor("_PlaceNameInput  \"内厝澳码头\"", 5), app.Screen);
                Assert.Contains("_distanceText  \"<color=#458D8C>710</color>米\"", app.Do("screen PlaceInfoGui"));
            }
        }
    }
}
