/*
 * Drives the app against the local server through a city pick, a switch of scenic area, the place
 * and all-places pages and the weather page, then back to the map. Screen text is checked after
 * each step. The server's logged request line then shows that the chosen area goes with a later
 * map request as the Scenic header.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace TaldeTec.Tests
{
    public class CityWeatherTests
    {
        [Fact]
        public void ChosenCityAndAreaShowAndGoWithLaterRequestsAndTheWeatherListsTheDays()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                LoginTests.LogIn(app, backend);
                // After login the city chooser is expected to be up. Leaving it with its back
                // button before choosing only shows the 请选择城市！ (please choose a city) prompt, and
                // the chooser stays open.
                Assert.True(app.WaitFor("ChangeCityGui", 10), app.Screen);
                app.Do("click ChangeCityGui/Header/GuiHeader(Clone)/_backBtnGo");
                Assert.True(app.WaitFor("请选择城市！", 2), app.Screen);
                Assert.Contains("ChangeCityGui", app.Screen);

                app.Do("click ChangeCityGui/AllCityView/350203");
                Assert.True(app.WaitFor("胡里山炮台", 5), app.Screen);
                Assert.DoesNotContain("ChangeCityGui", app.Screen);
                Assert.Contains("CurrentArea  \"思明\"", app.Screen);
                // Item [1] is the second area. The regex below needs the first row, 鼓浪屿, to read
                // [off] and the second, 胡里山炮台, to read [on], in that order.
                app.Do("toggle SelfGuidedTourGui/ScenicSpotList/ItemTemplate(Clone)[1] on");
                var areas = app.Do("screen SelfGuidedTourGui/ScenicSpotList");
                Assert.Matches("\\[off\\]\\s+scenicSpotName  \"鼓浪屿\"\\s+chooseObj\\s+ItemTemplate\\(Clone\\)  \\[on\\]\\s+scenicSpotName  \"胡里山炮台\"", areas);
                Assert.True(app.WaitFor("克虏伯大炮", 5), app.Screen);
                // The area's own overview, place details and all places (asked with the Scenic header).
                Assert.True(app.WaitFor("IntroText  \"胡里山炮台建于1894年", 5), app.Screen);
                app.Do("click SelfGuidedTourGui/PlacesTable/WaterfallTableView/ScrollRect/Content/Flow0/ScenicSpotItem(Clone)");
                Assert.True(app.WaitFor("_IntroInput  \"克虏伯大炮1893年", 5), app.Screen);
                app.Do("click PlaceInfoGui/Header/GuiHeader(Clone)/_backBtnGo");
                App.LetClickGuardPass();
                app.Do("click SelfGuidedTourGui/AllPlaceBtn");
                Assert.True(app.WaitFor("胡里山炮台所有景点", 5), app.Screen);
                var places = app.Do("screen ScenicSpotAllPlaceGui");
                Assert.Contains("_placeName  \"炮台城堡\"", places);
                Assert.DoesNotContain("日光岩", places);
                app.Do("click ScenicSpotAllPlaceGui/Header/GuiHeader(Clone)/_backBtnGo");
                App.LetClickGuardPass();

                app.Do("click SelfGuidedTourGui/WeatherBtn");
                Assert.True(app.WaitFor("WeatherGui", 5), app.Screen);
                var weather = app.Do("screen WeatherGui");
                Assert.Contains("_dateText  \"06.3\"", weather);
                Assert.Contains("_weatherText  \"小雨\"", weather);
                Assert.Contains("_highTemText  \"30°\"", weather);
                Assert.Contains("_lowTemText  \"22°\"", weather);

                app.Do("click WeatherGui/Header/GuiHeader(Clone)/_backBtnGo");
                app.Do("wait 1");
                Assert.DoesNotContain("WeatherGui", app.Screen);
                app.Do("click MainFooter(Clone)/_footerBtns/Main");
                Assert.True(app.WaitFor("皓月园", 10), app.Screen);
                // The [^\n]* part keeps the match on one log line, so the map-list request itself
                // must carry Scenic 2, the value set by picking the second area.
                Assert.Matches("GET /api/map/map-list[^\\n]*\\[Scenic 2\\]", backend.Console);
            }
        }

    }
}
