// Stand-in for the app's backend (part of it): tour lines, figure cards, collection sets and exchanges. Writes change
// the seed records that later screens read back (site done, card viewed, set reward claimed, exchange done), and a few
// reads pick records out of those same records by a query value, so every copy stays the same.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TaldeTec.Server
{
    public partial class Store
    {
        /// <summary>Each line's stations, in its station list (first) and on its map; a line's id is its user_line_id.</summary>
        private static readonly string[] LineSiteKeys = { "LIST /line/line-details", "LIST /line/map-lines" };
        /// <summary>Each collection set's detail: island sets by package_id, a line's journey set also by user_travel_package_id.</summary>
        private const string FigurePackageList = "LIST /figure/figure-package-infos";
        private static readonly string[] FigureListKeys =
        {
            "GET /figure/get-all-figures", "GET /figure/get-route-figures", FigurePackageList, "GET /exchange/exchange-list", "GET /explore/get-exploress"
        };

        private int siteCompletions;

        /// <summary>Every object under these seed keys whose field equals value (compared as strings).</summary>
        private List<JObject> SeedRecords(IEnumerable<string> keys, string field, string value) =>
            keys.Select(Data).OfType<JContainer>().SelectMany(c => c.DescendantsAndSelf()).OfType<JObject>()
                .Where(o => o[field] is JValue v && (string)v == value).ToList();

        private static Reply RecordOrMissing(JToken record) => record == null ? Server.Reply.Fail("记录不存在") : Server.Reply.Of(record);

        /// <summary>The station site_id of line user_line_id, in each list of the line's stations.</summary>
        private List<JToken> LineSites(string line, string site) =>
            LineSiteKeys.Select(k => FindRecord(List(k), "id", line)).Where(l => l != null)
                .SelectMany(l => l["sites"]).Where(s => (string)s["tourism_site_id"] == site).ToList();

        private static Reply ResultTrue() => Server.Reply.Of(new JObject { ["result"] = true });

        [Answers("GET /line/site-detail")]
        private Reply SiteDetail(Call call) => RecordOrMissing(LineSites(call.Q("user_line_id"), call.Q("site_id")).FirstOrDefault());

        [Answers("GET /figure/get-figure-by-explore")]
        private Reply FiguresByExplore(Call call) =>
            Server.Reply.Of(new JArray(List("GET /figure/get-all-figures").Where(f => (string)f["explore_id"] == call.Q("explore_id"))));

        [Answers("GET /figure/get-is-acquire")]
        private Reply FigureAcquired(Call call) => Server.Reply.Of(new JObject
        {
            ["result"] = List("GET /figure/get-all-figures").Any(f => (string)f["id"] == call.Q("figure_id") && (bool)f["is_obtain"])
        });

        [Answers("GET /exchange/get-exchange-award")]
        private Reply ExchangeAward(Call call) =>
            RecordOrMissing(List("GET /exchange/exchange-list").Select(e => e["award"]).FirstOrDefault(a => (string)a["id"] == call.Q("award_id")));

        /// <summary>The site's narration was played: it shows as done on the line's map, station list and progress (that line only).</summary>
        [Answers("GET /line/site-complete")]
        private Reply SiteComplete(Call call)
        {
            string line = call.Q("user_line_id"), site = call.Q("site_id");
            var sites = LineSites(line, site);
            if (sites.Count == 0) return Server.Reply.Fail("站点不存在");
            foreach (var s in sites) s["is_complete"] = true;
            var detail = FindRecord(List(LineSiteKeys[0]), "id", line);
            int done = detail["sites"].Count(s => (bool)s["is_complete"]);
            detail["user_site_num"] = done;
            foreach (var myLine in List("GET /line/my-lines").Where(l => (string)l["user_line_id"] == line)) myLine["user_site_num"] = done;
            return Server.Reply.Of(new JObject
            {
                ["id"] = ++siteCompletions, ["user_id"] = 1,
                ["user_tourism_line_id"] = int.TryParse(line, out var lineId) ? lineId : 0, ["tourism_site_id"] = int.Parse(site)
            });
        }

        /// <summary>The card was looked at: its "new" mark goes in every list that holds it.</summary>
        [Answers("POST /figure/set-figure-check")]
        private Reply SetFigureCheck(Call call)
        {
            var figures = SeedRecords(FigureListKeys, "id", call.Arg("figure_id")).Where(o => o["figure_type"] != null).ToList();
            if (figures.Count == 0) return Server.Reply.Fail("图鉴不存在");
            foreach (var figure in figures) figure["is_check"] = true;
            return ResultTrue();
        }

        /// <summary>Claims a set's stage reward: a claimable one (1) becomes claimed (2).</summary>
        [Answers("GET /figure/package-award-info")]
        private Reply ClaimPackageAward(Call call)
        {
            var awards = SeedRecords(new[] { FigurePackageList }, "package_award_id", call.Q("package_award_id"));
            foreach (var award in awards.Where(a => (int)a["receive_type"] == 1)) award["receive_type"] = 2;
            return RecordOrMissing(awards.FirstOrDefault());
        }

        /// <summary>Trades a complete collection (state 2) for its award: the tier becomes exchanged (0) and the award joins "my awards".</summary>
        [Answers("POST /exchange/set-exchange")]
        private Reply SetExchange(Call call)
        {
            var exchange = List("GET /exchange/exchange-list").FirstOrDefault(e => (string)e["id"] == call.Q("exchange_id"));
            if (exchange == null) return Server.Reply.Fail("兑换不存在");
            if ((int)exchange["state"] != 2) return Server.Reply.Fail("图鉴未集齐或已兑换");
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            var award = exchange["award"];
            exchange["state"] = 0;
            award["get_time"] = now;
            var mine = List("GET /my/exchange-award-list");
            int id = NextId(mine);
            mine.Add(new JObject
            {
                ["id"] = id, ["user_id"] = 1, ["award_id"] = award["id"], ["type"] = award["type"], ["name"] = award["name"],
                ["image"] = award["image"], ["award_bg_image"] = award["award_bg_image"], ["intro"] = award["intro"],
                ["volume_code"] = (string)award["code_prefix"] + DateTime.Now.ToString("MMdd") + id.ToString("D4"),
                ["get_date"] = now, ["expire_date"] = award["effective_day"], ["is_use"] = false, ["store_id"] = 0,
                ["is_souvenir"] = false, ["souvenir_url"] = ""
            });
            if (Data("GET /my/get-award-num") is JObject count) count["result"] = ((int?)count["result"] ?? 0) + 1;
            return ResultTrue();
        }

        /// <summary>An explore finished: its completion shows in the explore lists, and its figures are the user's.</summary>
        [Answers("GET /event/explore-event")]
        private Reply CompleteExplore(Call call)
        {
            foreach (var key in new[] { "GET /explore/get-exploress", "GET /route/get-explores", "GET /route/get-explores-state" })
                foreach (var explore in List(key).Where(x => (string)(x["explore_id"] ?? x["id"]) == call.Q("explore")))
                    explore["is_complete"] = true;
            foreach (var figure in SeedRecords(FigureListKeys, "explore_id", call.Q("explore")).Where(o => o["figure_type"] != null))
                figure["is_obtain"] = true;
            CountOwnedFigures();
            return Reply.Of(new JArray());
        }

        /// <summary>Each set's figures_user_count is the number of its figures owned, in its detail and in the list of sets.</summary>
        private void CountOwnedFigures()
        {
            foreach (var set in List(FigurePackageList))
            {
                int owned = set["figures"].Count(f => (bool)f["is_obtain"]);
                set["figures_user_count"] = owned;
                foreach (var listed in SeedRecords(new[] { "GET /figure/figure-packages" }, "package_id", (string)set["package_id"]))
                    listed["figures_user_count"] = owned;
            }
        }

        /// <summary>The user's owned figures of each type (building, person, object, music).</summary>
        [Answers("GET /figure/user-figure-nums")]
        private Reply FigureTypeNums(Call call)
        {
            var owned = List("GET /figure/get-all-figures").Where(f => (bool)f["is_obtain"]).ToList();
            var nums = List("GET /figure/user-figure-nums");
            foreach (var type in nums) type["num"] = owned.Count(f => (int)f["figure_type"] == (int)type["type"]);
            return Server.Reply.Of(nums);
        }

        /// <summary>A trial place opened: one more of the user's tries is used.</summary>
        [Answers("GET /event/place-trigger-event")]
        private Reply PlaceTrigger(Call call)
        {
            var status = Data("GET /user/get-user-status");
            status["place_trigger_num"] = (int)status["place_trigger_num"] + 1;
            return Reply.Of(new JArray());
        }
    }
}
