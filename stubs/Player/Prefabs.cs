// Stands in for what the game's prefabs (not here) hold and the code cannot show: how many entries an
// array or list field holds where the game indexes them (slots of a row, wheel segments, level badges),
// the children of an object the game walks (a row of tabs), objects held hidden or out of the screen, the class of the cell
// a list clones and which of its two table views a paged list holds, and references between parts of a
// screen. Applied to placeholder objects as they are made; the rest stays blank. Each entry is what the
// code that reads it expects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace TaldeTecPlayer
{
    public static class Prefabs
    {
        /// <summary>"Owner/list": the component that holds the list and the list object's name, to the cell class's name.</summary>
        static readonly Dictionary<string, string> Cells = new Dictionary<string, string>
        {
            { "SelfGuidePackageGui/WaterFlowView", "SelfGuidePackgeItem" },
            { "SelfGuidePackageNextGui/WaterFlowView", "SelfGuidePackgeItem" },
            { "ReceivePackageGui/ScrollView", "ReceivePackageItem" },
            { "SelfGuideTourGui/ScrollView", "SelfGuideTourRecordItem" },
            { "SelfGuideDetailGui/table", "PackageCommentItem" },
            { "MemberPackageGui/table", "PackageCommentItem" },
            { "TourPackageComment/table", "PackageCommentItem" },
            { "MyTicketGui/ScrollView", "MyTicketItem" },
            { "SelfGuideOrderGui/ScrollView", "SelfGuideOrderItem" },
            { "SelfGuideOrderItem/itemList", "SelfGuideOrderGoodItem" },
            { "SelfGuidedTourGui/PlacesTable", "ScenicSpotItem" },
            { "ScenicSpotAllPlaceGui/TableView", "ScenicSpotPlaceItemView" },
            { "ScenicInformationGui/View", "ScenicNoteItem" },
            { "PublicCommentPanel/table", "PublicCommentItem" },
        };

        /// <summary>Paged lists laid out as a waterfall (the others are irregular tables).</summary>
        static readonly HashSet<string> Waterfalls = new HashSet<string>
        {
            "SelfGuidePackageGui/WaterFlowView", "SelfGuidePackageNextGui/WaterFlowView",
            "SelfGuidedTourGui/PlacesTable", "ScenicSpotAllPlaceGui/TableView",
        };

        /// <summary>Parts that sit in a group of their own, which the code shows and hides: "Component/field" to the group.</summary>
        static readonly Dictionary<string, string> Groups = new Dictionary<string, string>
        {
            { "SelfGuideTourContenItem/locationGo", "LocationGroup" },
        };

        /// <summary>"Component/field": a switch the prefab turns on (a carousel whose tapped image opens full screen).</summary>
        static readonly HashSet<string> On = new HashSet<string>
        {
            "Carousel/IsClick",
        };

        /// <summary>"Component/child": a child the prefab holds hidden until the code shows it.</summary>
        static readonly HashSet<string> Hidden = new HashSet<string>
        {
            "MainGui/VoicePlaySign",
        };

        /// <summary>"Component/field" references to another part of the same screen: the screen itself or its part of the field's type.</summary>
        static readonly HashSet<string> Links = new HashSet<string>
        {
            "TouristInfoItem/EditTouristPage", "EditTouristPage/AddTouristInfoGui",
        };

        public static void Register()
        {
            // A screen's prefab is saved inactive: GuiManager sets it up (Init), then shows it (Open).
            EngineHost.SavedInactive = type => typeof(BaseGui).IsAssignableFrom(type);
            // MineAwardView lays two awards to a row (ItemCount).
            EngineHost.PrefabArrayLengths["AwardGroupItem.Awards"] = 2;
            // PlayLevelGui has a badge for each level the server names (the seed's three).
            EngineHost.PrefabArrayLengths["PlayLevelGui.LevelItems"] = 3;
            // The lucky wheel has a segment for each prize of the list (the seed's eight), and its lamps
            // (LotteyLight's own example: fourteen).
            EngineHost.PrefabArrayLengths["LotteryGui.AwardItemList"] = 8;
            EngineHost.PrefabArrayLengths["LotteyLight.LightImages"] = 14;
            // A mail row has a read and an unread icon.
            EngineHost.PrefabArrayLengths["EmailViewItem._readIcons"] = 2;
            // The Mine page's new-message dot is hidden until HaveNewMessaga shows it.
            EngineHost.PrefabHidden.Add("NewMessageView._redDot");
            // MineGui's level badges are indexed by the level id (the seed's 1 to 3).
            EngineHost.PrefabArrayLengths["MineGui.levelTexs"] = 4;
            // The avatar picker has a choice for each head picture the server lists (the seed's four).
            EngineHost.PrefabArrayLengths["CheckBox.objs"] = 4;
            EngineHost.PrefabArrayLengths["CheckBox.selects"] = 4;
            EngineHost.PrefabArrayLengths["CheckBox.Icons"] = 4;
            // A figure set's cards lie three to a page (PathKnapsacksView): the table clones a CardItemGroup.
            EngineHost.PrefabFieldClasses["tableViewGo.cellTemplate"] = typeof(TaldeTec.CardItemGroup);
            EngineHost.PrefabArrayLengths["cellTemplate.Items"] = 3;
            // A line's stations (RouteStationDetailView) are RouteStationItem rows, set up while the detail is still hidden.
            EngineHost.PrefabFieldClasses["itemlist.ItemTemplate"] = typeof(RouteStationItem);
            // The route notice on the main page holds a view of its own class for each NearbyCenterType.
            EngineHost.PrefabFieldClasses["RouteStationNotice.views/NoGps"] = typeof(TaldeTec.RouteStationNoGpsView);
            EngineHost.PrefabFieldClasses["RouteStationNotice.views/Unreachable"] = typeof(TaldeTec.RouteStationNoticeUnreachableView);
            EngineHost.PrefabFieldClasses["RouteStationNotice.views/JustArrived"] = typeof(TaldeTec.RouteStationNoticeJustArriveView);
            EngineHost.PrefabFieldClasses["RouteStationNotice.views/WithinRange"] = typeof(TaldeTec.RouteStationNoticeWhithinRangeView);
            // Those views wait out of the screen until the notice brings the one for the state in.
            EngineHost.PrefabOffScreen.Add("RouteStationNotice.views");
            // ActivityGui's tabs: child i opens GradeTaskType i.
            EngineHost.PrefabChildren["ActivityGui/Btns"] = new[] { "CommonTask", "Share", "Invite" };
            // The map puts its weather effect into its content itself, the first time it opens.
            EngineHost.MadeByGame.Add("mapContent/MapWeatherEffect");
            // The map holds one list of points for each of its four map levels.
            EngineHost.PrefabArrayLengths["MapControl.mapPosStateList"] = 4;
            // The map's point card follows a point of the map's content, not one of its own children.
            EngineHost.PrefabRefs["InstructionPop.GoMap"] = "../mapContent";
            // A header's back button has a look for each BackType.
            EngineHost.PrefabArrayLengths["GuiHeader._backType"] = 3;
            // The scenic areas of a city are chosen one at a time.
            EngineHost.ToggleGroupParents.Add("ScenicSpotList");
            // The main page's header (its search button) and its auto-voice panel (four kinds of narration) are
            // parts of the page; no code makes them.
            EngineHost.PrefabParts["MainGui"] = new[] { typeof(TaldeTec.MainHeader), typeof(TaldeTec.IntelligentVoiceSelect) };
            EngineHost.PrefabArrayLengths["IntelligentVoiceSelect.voiceToggles"] = 4;
            // A carousel (in a package's image-text rows, themselves a list) holds its own lists of images and page dots.
            EngineHost.PrefabRefs["Carousel.ContentItemlist"] = "ContentItemlist";
            EngineHost.PrefabRefs["Carousel.BarsItemlist"] = "BarsItemlist";
            // The scenic information page holds the view of its view model (narration, foods, hotels, notes).
            EngineHost.PrefabParts["ScenicInformationGui"] = new[] { typeof(TaldeTec.ScenicInformationView) };
            // Its travel note row is a template, held hidden.
            EngineHost.PrefabHidden.Add("ScenicInformationView._TravelNoteObj");
            // The weather icons are indexed by WeatherType (eight); the weather page shows the four days the forecast gives.
            EngineHost.PrefabArrayLengths["SelfGuidedTourGui.weatherIcons"] = 8;
            EngineHost.PrefabArrayLengths["WeatherView._weatherTexs"] = 8;
            EngineHost.PrefabArrayLengths["WeatherView._weatherSmallTexs"] = 8;
            EngineHost.PrefabArrayLengths["WeatherView._weatherItemViews"] = 4;
            // A recycling list sits on its scroll view and fills the scroll view's content; it shows the rows that fit
            // the view, and a swipe brings in the others.
            EngineHost.PrefabRefs["TableView.scrollRect"] = "";
            EngineHost.PrefabEmpty.Add("TableView.content");
            EngineHost.PrefabRefs["IrregularTableView.ScrollRect"] = "";
            // A set's first-visit guide taps the first card of the set's list.
            EngineHost.PrefabRefs["PathKnapsackGuide.PathKnapsacksView"] = "../View";
            // A figure card points at the list that holds it (the knapsack's or a set's): that list sets it, the other stays empty.
            EngineHost.PrefabEmpty.Add("FigureItemView.KnapsacksView");
            EngineHost.PrefabEmpty.Add("FigureItemView.PathKnapsacksView");
            // The journey's cards lie three to a row too (JourneyFigureGui): a FigureItemGroup of three JourneyFigureItems.
            EngineHost.PrefabArrayLengths["FigureItemGroup.Items"] = 3;
            // The AR explore's start shows a role's birth year on four digit wheels, each a sprite for 0 to 9.
            EngineHost.PrefabArrayLengths["DisplayDate.diaplayDateNums"] = 4;
            EngineHost.PrefabArrayLengths["DisplayDateNum.spriteRenderers"] = 10;
            // A voiced dialogue line's playing sign blinks its two dots (TextureFrame).
            EngineHost.PrefabChildren["RoleDialogGui/PlayAudio"] = new[] { "Dot0", "Dot1" };
            // No code names the host of the daily sign-in row (a UserSignView with its SignItem of seven day slots):
            // the Mine page holds it, beside the user's gold.
            // The Mine page's tool and order frames and its first-visit guide, the login screen's third-party sign-in
            // and the settings' logout confirmation are parts of their screens too.
            EngineHost.PrefabParts["MineGui"] = new[] { typeof(TaldeTec.UserSignView), typeof(TaldeTec.MineToolFrame), typeof(TaldeTec.MineOrderFrame) };
            EngineHost.PrefabParts["MineGui/Guide"] = new[] { typeof(MineGuide) };
            EngineHost.PrefabParts["LoginGui/ThirdLogin"] = new[] { typeof(TaldeTec.ThirdLoginView) };
            EngineHost.PrefabParts["UserSettingGui/LogoutConfirmPanel"] = new[] { typeof(TaldeTec.LogoutView) };
            EngineHost.BlankFilling = Link;
            EngineHost.BlankFilled = Apply;
        }

        static void Link(Component part)
        {
            foreach (var f in part.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!Links.Contains(part.GetType().Name + "/" + f.Name)) continue;
                var screen = part.GetComponentInParent<FensaBex.Common.BaseGui>();
                if (screen == null) continue;
                f.SetValue(part, f.FieldType.IsInstanceOfType(screen) ? screen : screen.transform.Find(f.FieldType.Name).gameObject.GetComponent(f.FieldType));
            }
        }

        static void Apply(Component list)
        {
            foreach (var group in Groups.Where(g => g.Key.StartsWith(list.GetType().Name + "/")))
            {
                var part = (GameObject)list.GetType().GetField(group.Key.Split('/')[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(list);
                part.transform.SetParent(list.transform.Find(group.Value), false);
            }
            foreach (var on in On.Where(h => h.StartsWith(list.GetType().Name + "/")))
                list.GetType().GetField(on.Substring(on.IndexOf('/') + 1)).SetValue(list, true);
            foreach (var hidden in Hidden.Where(h => h.StartsWith(list.GetType().Name + "/")))
                list.transform.Find(hidden.Substring(hidden.IndexOf('/') + 1)).gameObject.SetActive(false);
            if (!(list is PageTableView || list is IrregularTableView || list is WaterfallTableView || list is IrregularItemList)) return;
            var key = Key(list);
            if (key == null) return;
            var cell = GameType(Cells[key]);
            var page = list as PageTableView;
            if (page == null) { SetCell(list, cell); return; }
            if (Waterfalls.Contains(key))
            {
                Drop(page.IrregularTableView);
                page.IrregularTableView = null;
                SetCell(page.WaterfallTableView, cell);
                // Its two columns.
                var flows = typeof(WaterfallTableView).GetField("flows", BindingFlags.Instance | BindingFlags.NonPublic);
                var content = page.WaterfallTableView.ScrollRect.content;
                flows.SetValue(page.WaterfallTableView, new[] { (RectTransform)content.Find("Flow0"), (RectTransform)content.Find("Flow1") });
            }
            else
            {
                Drop(page.WaterfallTableView);
                page.WaterfallTableView = null;
                SetCell(page.IrregularTableView, cell);
            }
        }

        static Type GameType(string name)
        {
            return typeof(TaldeTec.Startup).Assembly.GetTypes().First(t => t.Name == name && typeof(MonoBehaviour).IsAssignableFrom(t));
        }

        static string Key(Component list)
        {
            for (var t = list.transform.parent; t != null; t = t.parent)
                foreach (var c in t.gameObject.GetComponents<MonoBehaviour>())
                {
                    var key = c.GetType().Name + "/" + list.gameObject.name;
                    if (Cells.ContainsKey(key)) return key;
                }
            return null;
        }

        static void Drop(Component blank)
        {
            if (blank != null) UnityEngine.Object.DestroyImmediate(blank.gameObject);
        }

        /// <summary>The list's template (a cell field or a cell prefab) becomes a blank carrying the cell class; the list is screen-sized.</summary>
        static void SetCell(Component list, Type cell)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var field = list.GetType().GetFields(all).First(f => typeof(IrregularTableViewCell).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(GameObject) && f.Name.EndsWith("Prefab"));
            var old = field.GetValue(list) as UnityEngine.Object;
            var holder = old is GameObject go ? go : old is Component c ? c.gameObject : null;
            // a blank reference may point at a cell above the list (the engine's owner-in-parents rule): keep that one
            if (holder != null && list.transform.IsChildOf(holder.transform)) holder = null;
            var template = (holder != null ? holder.transform.parent : list.transform).Find(cell.Name).gameObject;
            template.SetActive(false);
            var component = template.GetComponent(cell);
            if (holder != null) UnityEngine.Object.DestroyImmediate(holder);
            field.SetValue(list, field.FieldType == typeof(GameObject) ? (object)template : component);
            // A list fills the phone's screen, so the cells of a few rows are shown at once.
            ((RectTransform)list.transform).sizeDelta = new Vector2(1080, 1920);
        }
    }
}
