// Stands in for what the game's prefabs (not here) hold and the code cannot show: the class of the
// cell a list clones, which of its two table views a paged list holds, the parts a screen holds
// that no code looks up, and references between parts of a screen. Applied to placeholder screens
// as they are made; the rest stays blank.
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
        };

        /// <summary>Paged lists laid out as a waterfall (the others are irregular tables).</summary>
        static readonly HashSet<string> Waterfalls = new HashSet<string>
        {
            "SelfGuidePackageGui/WaterFlowView", "SelfGuidePackageNextGui/WaterFlowView",
        };

        /// <summary>Parts a screen's prefab holds that nothing in the code looks up: path to the part, named after its component.</summary>
        static readonly Dictionary<string, string[]> Parts = new Dictionary<string, string[]>
        {
            { "MineGui", new[] { "MainView/MineOrderFrame", "MainView/MineToolFrame" } },
        };

        /// <summary>Parts that sit in a group of their own, which the code shows and hides: "Component/field" to the group.</summary>
        static readonly Dictionary<string, string> Groups = new Dictionary<string, string>
        {
            { "SelfGuideTourContenItem/locationGo", "LocationGroup" },
        };

        /// <summary>"Component/field" references to another part of the same screen: the screen itself or its part of the field's type.</summary>
        static readonly HashSet<string> Links = new HashSet<string>
        {
            "TouristInfoItem/EditTouristPage", "EditTouristPage/AddTouristInfoGui",
        };

        public static void Register()
        {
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
            if (Parts.TryGetValue(list.GetType().Name, out var parts))
                foreach (var path in parts)
                    list.transform.Find(path).gameObject.GetComponent(GameType(path.Substring(path.LastIndexOf('/') + 1)));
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
