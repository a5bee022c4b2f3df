/*
 * Runs the explore flow against a fresh Backend and App. MapTests.OpenMap logs in and opens the
 * map, location fixes arrive through the console's send command, and each step is checked against
 * the screen text and the requests the server logged. Marker is shared with MapTests to read one
 * explore's marker. The first test covers arriving at an explore, the AR scan, hitting the role,
 * and the figure card's dialogue. The second covers the limit on tries, the VIP offer, and the AR
 * locate button on and off the island.
 */
using Xunit;

namespace TaldeTec.Tests
{
    public class ExploreTests
    {
        const string AtRiguangyan = "send LocationManager LocResult 24.4455|118.0646";

        /// <summary>The map marker of an explore, up to the next marker.</summary>
        internal static string Marker(App app, string name)
        {
            // The name must be on the map; if it is not, at is -1 and the search for the next
            // marker starting from -1 throws.
            var map = app.Do("screen MapControl(Clone)/mapPosStateList2");
            var at = map.IndexOf("\"" + name + "\"");
            var next = map.IndexOf("ExploreItem", at);
            // The last explore on the map has no later marker, so the slice runs to the end of the
            // text.
            return next < 0 ? map.Substring(at) : map.Substring(at, next - at);
        }

        [Fact]
        public void ArrivingScanningAndHittingTheRoleCompletesTheExploreAndShowsItsFigure()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                MapTests.OpenMap(app, backend);
                Assert.Contains("lx_zx_wts", Marker(app, "日光岩探秘"));
                app.Do(AtRiguangyan);
                // The arrival reminder names the explore's role, so its Title appearing proves the
                // fix was taken as an arrival.
                Assert.True(app.WaitFor("Title  \"郑成功\"", 5), app.Screen);

                app.Do("click ArriveRemindGui/CollectionBtn");
                Assert.True(app.WaitFor("ExploreARGui", 5), app.Screen);
                Assert.Contains("MessageText", app.Screen);
                // The AR screen replaces the main GUI instead of stacking on top of it.
                Assert.DoesNotContain("MainGui", app.Screen);
                // Six seconds of frames give the scene time to place the role under
                // ExploreEventRoot.
                app.Do("wait 6");
                Assert.Contains("Role1(Clone)", app.Do("screen ExploreEventRoot"));

                // The stand-in has no physics: the console tells that the thrown ball hit the role.
                app.Do("send Sphere OnCollisionExit Role1(Clone)");
                Assert.True(app.WaitFor("PathKnapsackGui", 10), app.Screen);
                // Completion has to reach the server twice: as a request for the explore's event,
                // and as a throw message on the socket.
                Assert.Contains("GET /api/event/explore-event?explore=1", backend.Console);
                Assert.Contains("socket <- throw", backend.Console);
                Assert.True(app.WaitFor("_InfoNameInput  \"郑成功\"", 5), app.Screen);
                Assert.DoesNotContain("ExploreARGui", app.Screen);
                var marker = Marker(app, "日光岩探秘");
                Assert.Contains("lx_zx_yts", marker);
                Assert.DoesNotContain("lx_zx_wts", marker);

                // The role's figure card leads to its introduction and dialogue.
                app.Do("click FigureDetailGui/View/_dialogBtnGo");
                Assert.True(app.WaitFor("Content  \"明末清初民族英雄，收复台湾。\"", 5), app.Screen);
                Assert.Contains("RoleName  \"郑成功\"", app.Screen);
                app.Do("wait 1");
                app.Do("click RoleDialogGui/ContextBG");
                Assert.True(app.WaitFor("Content  \"来者何人？此处是我操练水师的水操台。\"", 2), app.Screen);
                Assert.True(app.WaitFor("Content  \"我是来鼓浪屿游览的游客，想听听您的故事。\"", 5), app.Screen);
                // One more click gives its last line, and the dialogue ends there (no other explore's lines follow).
                App.LetClickGuardPass();
                app.Do("click RoleDialogGui/ContextBG");
                app.Do("wait 3");
                Assert.DoesNotContain("RoleDialogGui", app.Screen);
            }
        }

        [Fact]
        public void AUserWithoutTriesLeftGetsTheVipOfferAndTheArLocateScansOnlyOnTheIsland()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                // The last of three tries: this arrival uses it, the next one is refused.
                backend.Server.Store.Data("GET /user/get-user-status")["place_trigger_num"] = 2;
                // The server's stored status is changed before login, so the app reads the raised
                // try count when it first fetches the user.
                MapTests.OpenMap(app, backend);
                app.Do(AtRiguangyan);
                Assert.True(app.WaitFor("Title  \"郑成功\"", 5), app.Screen);
                // The first arrival still counts as a try, so the event is requested for explore
                // 1.
                Assert.Contains("GET /api/event/place-trigger-event?explore=1", backend.Console);
                app.Do("click ArriveRemindGui/KnowBtn");
                // A fix at a second explore with no tries left brings up the VIP offer instead of
                // the reminder, and no event is requested for explore 2.
                app.Do("send LocationManager LocResult 24.4418|118.0672");
                Assert.True(app.WaitFor("VipInterestsGui", 5), app.Screen);
                Assert.DoesNotContain("林尔嘉", app.Screen);
                Assert.DoesNotContain("place-trigger-event?explore=2", backend.Console);

                app.Do("click VipInterestsGui/CloseBg");
                Assert.DoesNotContain("VipInterestsGui", app.Screen);
                // The locate target reacts to a press held for 2.5 seconds, not to a click.
                app.Do("press MainGui/MainpageView/_ARLocateTarget 2.5");
                Assert.True(app.WaitFor("ARScanGui", 2), app.Screen);
                app.Do("click ARScanGui/Back");
                Assert.True(app.WaitFor("MainGui", 2), app.Screen);

                app.Do("send LocationManager LocResult 24.4800|118.1000");
                // The guard is waited out because the same target was pressed a moment ago on the
                // stepped clock.
                App.LetClickGuardPass();
                app.Do("press MainGui/MainpageView/_ARLocateTarget 2.5");
                Assert.True(app.WaitFor("当前不在景区内", 2), app.Screen);
                Assert.DoesNotContain("ARScanGui", app.Screen);
            }
        }
    }
}
