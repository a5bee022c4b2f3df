// Stand-in for the app's backend, part of the backend stand-in: comments and likes. Every comment screen reads one
// table (seed "GET /communal/get-comments-page", each comment with its CommentType 100=place or 1..7 and the
// type_id it is about); likes toggle in the comments themselves, or in the table of "GET /communal/get-like".
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TaldeTec.Server
{
    public partial class Store
    {
        private const string CommentTableKey = "GET /communal/get-comments-page";
        private const string LikeTableKey = "GET /communal/get-like";
        private static readonly string[] ScenicPlaceLists = { "LIST /scenic-area/recommend-places", "LIST /scenic-area/places-by-count" };


        /// <summary>The items of one page (?page=&amp;limit=, in the query or the body); all of them without paging.</summary>
        private static JArray PageItems(Call call, IEnumerable<JToken> items)
        {
            int page = int.TryParse(call.Arg("page"), out var p) && p > 1 ? p : 1;
            if (!int.TryParse(call.Arg("limit"), out var limit) || limit <= 0)
                return page > 1 ? new JArray() : new JArray(items);
            return new JArray(items.Skip((page - 1) * limit).Take(limit));
        }

        /// <summary>The comments of a place (place_id) or of another target (comment_type, type_id); type_id 0 is any.</summary>
        private IEnumerable<JToken> CommentsOf(string type, string target) =>
            List(CommentTableKey).Where(c => (string)c["CommentType"] == type && ((string)c["type_id"] == target || (string)c["type_id"] == "0"));

        [Answers("GET /place/get-comments-page")]
        [Answers("GET /place/get-comments")]
        [Answers("GET /place/get-comment-nums")]
        [Answers("GET /communal/get-comments-page")]
        [Answers("GET /communal/get-comments-list")]
        [Answers("GET /communal/get-comment-num")]
        private Reply Comments(Call call)
        {
            bool place = call.Path.StartsWith("/place/");
            var found = CommentsOf(place ? "100" : call.Q("comment_type"), place ? call.Q("place_id") : call.Q("type_id")).ToList();
            if (call.Path.Contains("-num")) return Server.Reply.Of(new JObject { ["result"] = found.Count });
            return Server.Reply.Of(PageItems(call, found));
        }

        [Answers("POST /place/set-comment")]
        [Answers("POST /communal/set-comment")]
        private Reply SetComment(Call call)
        {
            string content = call.Arg("content");
            if (string.IsNullOrWhiteSpace(content)) return Server.Reply.Fail("发送内容不能为空");
            bool place = call.Path.StartsWith("/place/");
            int.TryParse(call.Arg(place ? "place_id" : "type_id"), out var target);
            int.TryParse(call.Arg("comment_type"), out var type);
            var user = Data("GET /user/info");
            var table = List(CommentTableKey);
            var comment = new JObject
            {
                ["id"] = NextId(table), ["CommentType"] = place ? 100 : type, ["type_id"] = target, ["typeId"] = 0,
                ["place_id"] = place ? target : 0, ["user_id"] = user?["id"], ["user_name"] = user?["nickname"],
                ["icon_name"] = user?["headimg"], ["content"] = content, ["created_at"] = NowText(), ["like_num"] = 0, ["is_like"] = false
            };
            table.Insert(0, comment);
            if (place)
                foreach (var spot in ScenicPlaceLists.Select(k => Data(k) as JArray).Where(l => l != null).SelectMany(l => l))
                    if ((int?)spot["id"] == target) spot["comment_num"] = ((int?)spot["comment_num"] ?? 0) + 1;
            return Server.Reply.Of(comment);
        }

        /// <summary>Reads or toggles (POST) a like; the answer is {result: liked} or, on the *-num paths, {result: count}.</summary>
        [Answers("POST /place/set-like")]
        [Answers("POST /place/set-place-comment-like")]
        [Answers("POST /communal/set-like")]
        [Answers("GET /place/get-like")]
        [Answers("GET /place/get-place-comment-like")]
        [Answers("GET /communal/get-like")]
        [Answers("GET /place/get-like-nums")]
        [Answers("GET /place/get-comment-like-nums")]
        [Answers("GET /communal/get-like-num")]
        private Reply Like(Call call)
        {
            int type = call.Q("place_comment_id") != null ? 101 : call.Path.StartsWith("/place/") ? 100
                : int.TryParse(call.Q("point_state_type"), out var t) ? t : 0;
            string id = call.Q("place_comment_id") ?? call.Q("place_id") ?? call.Q("type_id");
            var places = ScenicPlaceLists.Select(k => Data(k) as JArray).Where(l => l != null).SelectMany(l => l)
                .Where(p => type == 100 && (string)p["id"] == id).ToList();
            // Comments (place 101, public place 102, others 4) keep their own like state; the rest is in the like table.
            var target = type == 101 || type == 102 || type == 4 ? List(CommentTableKey).FirstOrDefault(c => (string)c["id"] == id) : null;
            target ??= List(LikeTableKey).FirstOrDefault(l => (int?)l["point_state_type"] == type && (string)l["type_id"] == id);
            if (target == null)
            {
                var spot = places.FirstOrDefault();
                target = new JObject
                {
                    ["point_state_type"] = type, ["type_id"] = int.TryParse(id, out var n) ? n : 0,
                    ["is_like"] = (bool?)spot?["is_love"] ?? false, ["like_num"] = (int?)spot?["like_num"] ?? 0
                };
                List(LikeTableKey).Add(target);
            }
            if (call.Verb == "POST")
            {
                bool liked = !(bool)target["is_like"];
                target["is_like"] = liked;
                target["like_num"] = Math.Max(0, (int)target["like_num"] + (liked ? 1 : -1));
                foreach (var spot in places)
                {
                    spot["is_love"] = liked;
                    spot["like_num"] = target["like_num"];
                }
            }
            return Server.Reply.Of(new JObject { ["result"] = call.Path.Contains("-num") ? target["like_num"] : target["is_like"] });
        }
    }
}
