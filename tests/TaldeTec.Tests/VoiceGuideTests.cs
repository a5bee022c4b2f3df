using Xunit;

namespace TaldeTec.Tests
{
    public class VoiceGuideTests
    {
        const string Sign = "MainGui/VoicePlaySign";

        /// <summary>Mine, package use: the package's line, the first pier, no activation.</summary>
        static void ChooseLine(App app)
        {
            app.Do("click MainFooter(Clone)/_footerBtns/Mine");
            Assert.True(app.WaitFor("MineToolFrame", 5), app.Screen);
            app.Do("click MineToolFrame/TourUse");
            Assert.True(app.WaitFor("SelfGuideTourRecordItem", 5), app.Screen);
            app.Do("click SelfGuideTourRecordItem(Clone)/routeBtn");
            Assert.True(app.WaitFor("三丘田码头", 5), app.Screen);
            TourLineTests.TakeLineFrom(app, 0);
            app.Do("wait 2");
        }

        /// <summary>The phone's location; the narration starts a moment later, when its clip has come.</summary>
        static void Walk(App app, string latLon)
        {
            app.Do("send LocationManager LocResult " + latLon);
            app.Do("wait 0.2");
        }

        [Fact]
        public void NarrationPlaysWithinRangeOnceALineIsChosenAndItsSignOpensThePlace()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                PlaceDetailsTests.OpenMap(app, backend);
                // No line, no auto-voice: nothing plays at 日光岩.
                Walk(app, "24.4455|118.0646");
                Assert.DoesNotContain("VoicePlaySign", app.Screen);
                Assert.DoesNotContain("_arrive.mp3", backend.Console);

                ChooseLine(app);
                Walk(app, "24.4478|118.0722");
                Assert.Contains("GET /audio/place4_arrive.mp3", backend.Console);
                app.Do("click " + Sign);
                Assert.True(app.WaitFor("_PlaceNameInput  \"皓月园\"", 5), app.Screen);
                app.Do("click PlaceInfoGui/Header/GuiHeader(Clone)/_backBtnGo");

                // An explore point's sign opens its card on the map.
                Walk(app, "24.4455|118.0646");
                App.LetClickGuardPass();
                app.Do("click " + Sign);
                Assert.True(app.WaitFor("日光岩探秘", 5), app.Screen);
                Assert.Contains("GET /audio/place1_arrive.mp3", backend.Console);

                // The close button stops the narration before its clip ends.
                Walk(app, "24.4478|118.0722");
                Assert.Contains("VoicePlaySign", app.Do("screen " + Sign));
                app.Do("click MainGui/IntelligentVoiceSelect/closeAudioBtn");
                app.Do("wait 0.1");
                Assert.DoesNotContain("VoicePlaySign", app.Screen);
            }
        }
    }
}
