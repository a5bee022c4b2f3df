/*
 * Checks the search screen opened from the map's header. Typed text filters the places, and
 * tapping a result closes search and opens that place on the map. The query is kept in a history
 * that DeleteBtn clears and that a user logging in after a logout does not see. A visitor gets a
 * login prompt instead of the search screen.
 */
using Xunit;

namespace TaldeTec.Tests
{
    public class SearchTests
    {
        [Fact]
        public void SearchListsMatchesOpensTheChosenPlaceAndKeepsTheQuery()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                MapTests.OpenMap(app, backend);
                app.Do("click MainHeader/searchBtnGo");
                Assert.True(app.WaitFor("SearchField", 5), app.Screen);
                // 花园 matches two places and 冰岛 matches none, leaving no item(Clone) rows. Typing
                // 花园 again brings the list back for the tap below.
                app.Do("type SearchGui/SearchField 花园");
                var results = app.Do("screen SearchGui/View");
                Assert.Contains("Name  \"菽庄花园\"", results);
                Assert.Contains("Name  \"钢琴博物馆\"", results);
                app.Do("type SearchGui/SearchField 冰岛");
                Assert.DoesNotContain("item(Clone)", app.Do("screen SearchGui"));
                app.Do("type SearchGui/SearchField 花园");

                // Tapping the first result closes SearchGui, and the map's pop shows that place's
                // explore view.
                app.Do("click SearchGui/View/searchViewGo/Content/item(Clone)");
                Assert.True(app.WaitFor("菽庄花园寻...", 5), app.Screen);
                Assert.DoesNotContain("SearchGui", app.Screen);
                Assert.Contains("PoiExploreView", app.Do("screen MapControl(Clone)/instructionPop"));

                App.LetClickGuardPass();
                app.Do("click MainHeader/searchBtnGo");
                Assert.True(app.WaitFor("SearchField", 5), app.Screen);
                // Reopening search lists the chosen place in its history.
                Assert.Contains("Content  \"菽庄花园\"", app.Do("screen SearchGui/historyList"));
                // DeleteBtn clears the history and CancleBtn closes search. After reopening, the
                // history no longer holds the place.
                app.Do("click SearchGui/DeleteBtn");
                app.Do("click SearchGui/CancleBtn");
                app.Do("wait 1");
                App.LetClickGuardPass();
                app.Do("click MainHeader/searchBtnGo");
                Assert.True(app.WaitFor("SearchField", 5), app.Screen);
                Assert.DoesNotContain("菽庄花园", app.Do("screen SearchGui/historyList"));
            }
        }

        [Fact]
        public void AnotherUserLoggingInDoesNotSeeTheLastUsersSearches()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                MapTests.OpenMap(app, backend);
                app.Do("click MainHeader/searchBtnGo");
                Assert.True(app.WaitFor("SearchField", 5), app.Screen);
                app.Do("type SearchGui/SearchField 花园");
                app.Do("click SearchGui/View/searchViewGo/Content/item(Clone)");
                Assert.True(app.WaitFor("菽庄花园寻...", 5), app.Screen);

                // Logging out in settings and back in with another phone must not carry the first
                // user's history over.
                LoginTests.LogOutInSettings(app);
                LoginTests.TypePhoneAndCode(app, backend, "13800000009");
                Assert.True(app.WaitFor("MainGui", 10), app.Screen);
                app.Do("click MainFooter(Clone)/_footerBtns/Main");
                App.LetClickGuardPass();
                app.Do("click MainHeader/searchBtnGo");
                Assert.True(app.WaitFor("SearchField", 5), app.Screen);
                Assert.DoesNotContain("菽庄花园", app.Do("screen SearchGui/historyList"));
            }
        }

        [Fact]
        public void AVisitorIsAskedToLogInInsteadOfSearching()
        {
            using (var backend = new Backend())
            {
                // Visitor mode is turned on in the backend, so FirstGuideGui's button enters
                // without a login. The search button then asks the visitor to log in, and
                // SearchGui never opens.
                backend.Server.Store.Data("GET /account/get_visitor")["enable"] = "true";
                using (var app = new App())
                {
                    Assert.True(app.WaitFor("FirstGuideGui", 20), app.Screen);
                    app.Do("click FirstGuideGui/Btn");
                    Assert.True(app.WaitFor("MainHeader", 10), app.Screen);
                    app.Do("click MainHeader/searchBtnGo");
                    Assert.True(app.WaitFor("您尚未登录！是否跳转到登录界面？", 5), app.Screen);
                    Assert.DoesNotContain("SearchGui", app.Screen);
                }
            }
        }
    }
}
