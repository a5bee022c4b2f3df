/*
 * Posts comments and likes from a place's detail page, from its full comments page and from a
 * public place's page. After each server round trip it checks the counts the app shows. The last
 * step reads the comment back from the server store to check the kinds it was filed under.
 */
using System.Linq;
using Xunit;

namespace TaldeTec.Tests
{
    public class CommentsTests
    {
        const string Panel = "CommentsGui/CommentView/PublicCommentPanel(Clone)";

        [Fact]
        public void CommentsAndLikesOnAPlaceAndAPublicPlace()
        {
            using (var backend = new Backend())
            using (var app = new App())
            {
                PlaceDetailsTests.OpenMap(app, backend);
                PlaceDetailsTests.OpenDetail(app, "mapPosStateList2/ExploreItem/ExploreState(Clone)", "PoiExploreView(Clone)");
                // The place starts with 2 comments, and each accepted comment below adds one: 3
                // here, then 4 from the comments page.
                Assert.True(app.WaitFor("_CommentNumInput  \"2\"", 5), app.Screen);

                // An empty text only brings the 发送内容不能为空 (nothing to send) notice.
                app.Do("type PlaceInfoGui/InputField ");
                Assert.True(app.WaitFor("发送内容不能为空", 2), app.Screen);
                app.Do("type PlaceInfoGui/InputField 日光岩的日出很美");
                Assert.True(app.WaitFor("_CommentNumInput  \"3\"", 5), app.Screen);
                // Row [0] holds the newest comment, so the one just sent is expected first, under
                // the logged-in user's name.
                var row = app.Do("screen PlaceInfoGui/View/_commentList/ItemTemplate(Clone)[0]");
                Assert.Contains("userNameText  \"小明\"", row);
                Assert.Contains("talkText  \"日光岩的日出很美\"", row);

                // The like button toggles. The first press turns 128 into 129, and a second press,
                // after the click guard is let pass, brings it back to 128.
                app.Do("click PlaceInfoGui/LikeBtn");
                Assert.True(app.WaitFor("_LikeNumStrInput  \"129\"", 2), app.Screen);
                App.LetClickGuardPass();
                app.Do("click PlaceInfoGui/LikeBtn");
                Assert.True(app.WaitFor("_LikeNumStrInput  \"128\"", 2), app.Screen);

                // The page's comments: another one, and a like on a comment.
                app.Do("click PlaceInfoGui/CommentBtn");
                Assert.True(app.WaitFor("PublicCommentItem(Clone)", 5), app.Screen);
                app.Do("type " + Panel + "/InputField 早上去人少");
                Assert.True(app.WaitFor("_CommentNumInput  \"4\"", 5), app.Screen);
                Assert.Contains("talkText  \"早上去人少\"", app.Do("screen " + Panel + "/table"));
                // The detail page underneath also shows 4, so a comment sent from the comments
                // page updates that page's count too.
                Assert.Contains("_CommentNumInput  \"4\"", app.Do("screen PlaceInfoGui/View"));
                app.Do("click " + Panel + "/table/IrregularTableView/Content/PublicCommentItem(Clone)[2]/loveOnClickGo");
                Assert.True(app.WaitFor("likeNumText  \"13\"", 2), app.Screen);
                app.Do("click CommentsGui/Header/GuiHeader(Clone)/_backBtnGo");
                App.LetClickGuardPass();
                app.Do("click PlaceInfoGui/Header/GuiHeader(Clone)/_backBtnGo");

                // A public place comments and likes through the shared (communal) kinds.
                PlaceDetailsTests.OpenDetail(app, "mapPosStateList2/PublicItem2/PublicState(Clone)", "PoiPlaceView(Clone)");
                Assert.True(app.WaitFor("_PlaceNameInput  \"内厝澳码头\"", 5), app.Screen);
                App.LetClickGuardPass();
                app.Do("click PlaceInfoGui/CommentBtn");
                Assert.True(app.WaitFor("CommentsGui", 5), app.Screen);
                app.Do("type " + Panel + "/InputField 码头排队要半小时");
                Assert.True(app.WaitFor("talkText  \"码头排队要半小时\"", 5), app.Screen);
                app.Do("click " + Panel + "/LikeBtn");
                Assert.True(app.WaitFor("_LikeNumInput  \"1\"", 2), app.Screen);
                // The test reads the server store to see what the app sent. It finds the comment
                // by its text, and the comment must carry CommentType 7 and type_id 2.
                var comment = backend.Server.Store.List("GET /communal/get-comments-page").First(c => (string)c["content"] == "码头排队要半小时");
                Assert.Equal(7, (int)comment["CommentType"]);
                Assert.Equal(2, (int)comment["type_id"]);
            }
        }
    }
}
