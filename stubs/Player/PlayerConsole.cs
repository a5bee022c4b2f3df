// The Player's text console: one command a line. It shows the open screens as an indented tree and
// sends clicks, typing, toggles, sliders, swipes and native callbacks to the game.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TaldeTecPlayer
{
    public static class PlayerConsole
    {
        public const string Help =
@"screen [path]          show the active screens (or one object) as a tree
click <path>           tap an object (its button or pointer handlers)
type <path> <text>     type into an input field and end the edit
toggle <path> [on|off] set a toggle (flips it without on/off)
slider <path> <value>  set a slider
swipe <path> <dx> <dy> drag a finger across an object by dx, dy pixels
press <path> <seconds> hold a finger on an object (a long press), then lift it
send <object> <method> [arg]  a native plug-in's callback (UnitySendMessage)
wait <seconds>         let the app run
quit                   leave
A path is object names joined by '/', from a root or from anywhere (the first match);
name[n] is the n-th (from 0) of several objects with that name.";

        /// <summary>A native callback the console has sent (object, method, argument), for the phone's other
        /// stand-ins that see the same event (its location fix, say).</summary>
        public static event Action<string, string, string> Sent;

        /// <summary>Runs one command; 'wait' asks the caller to run frames for that long.</summary>
        public static string Execute(string line, out float wait)
        {
            wait = 0;
            line = (line ?? "").Trim();
            if (line.Length == 0) return "";
            var parts = line.Split(new[] { ' ' }, 2);
            var cmd = parts[0].ToLowerInvariant();
            var rest = parts.Length > 1 ? parts[1].Trim() : "";
            try
            {
                switch (cmd)
                {
                    case "help": return Help;
                    case "screen": return rest.Length == 0 ? Screen() : Tree(Find(rest));
                    case "wait":
                        wait = float.Parse(rest, CultureInfo.InvariantCulture);
                        return "";
                    case "click":
                    {
                        var go = Find(rest);
                        var center = ScreenPoint(go);
                        var taker = PointerInput.Click(go, center);
                        return taker == null ? "nothing to click on " + Path(go) : "clicked " + Path(taker);
                    }
                    case "press":
                    {
                        var (path, seconds) = SplitLast(rest);
                        var go = Find(path);
                        var data = PointerInput.Data(go, ScreenPoint(go));
                        var down = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
                        wait = float.Parse(seconds, CultureInfo.InvariantCulture);
                        int frames = Math.Max(1, (int)(wait / EngineHost.FrameSeconds));
                        EngineHost.OnFrames(frames, () => { if (--frames == 0) ExecuteEvents.Execute(down ?? go, data, ExecuteEvents.pointerUpHandler); });
                        return "pressing " + Path(go);
                    }
                    case "type":
                    {
                        var (path, text) = SplitLast(rest);
                        var input = Find(path).GetComponent<InputField>();
                        if (input == null) return "no input field at " + path;
                        input.HostType(text);
                        return "typed into " + Path(input.gameObject);
                    }
                    case "toggle":
                    {
                        var args = rest.Split(' ');
                        var last = args[args.Length - 1].ToLowerInvariant();
                        bool hasState = last == "on" || last == "off";
                        var toggle = Find(hasState ? string.Join(" ", args.Take(args.Length - 1)) : rest).GetComponent<Toggle>();
                        toggle.isOn = hasState ? last == "on" : !toggle.isOn;
                        return Path(toggle.gameObject) + " is " + (toggle.isOn ? "on" : "off");
                    }
                    case "slider":
                    {
                        var (path, value) = SplitLast(rest);
                        var slider = Find(path).GetComponent<Slider>();
                        slider.value = float.Parse(value, CultureInfo.InvariantCulture);
                        return Path(slider.gameObject) + " = " + slider.value.ToString(CultureInfo.InvariantCulture);
                    }
                    case "swipe":
                    {
                        var args = rest.Split(' ');
                        float dx = float.Parse(args[args.Length - 2], CultureInfo.InvariantCulture);
                        float dy = float.Parse(args[args.Length - 1], CultureInfo.InvariantCulture);
                        var go = Find(string.Join(" ", args.Take(args.Length - 2)));
                        Swipe(go, new Vector2(dx, dy));
                        return "swiping " + Path(go);
                    }
                    case "send":
                    {
                        var args = rest.Split(new[] { ' ' }, 3);
                        EngineHost.UnitySendMessage(args[0], args[1], args.Length > 2 ? args[2] : "");
                        Sent?.Invoke(args[0], args[1], args.Length > 2 ? args[2] : "");
                        return "sent " + args[1] + " to " + args[0];
                    }
                    default: return "unknown command '" + cmd + "' (help lists them)";
                }
            }
            catch (Exception e) when (e is InvalidOperationException || e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException)
            {
                return "error: " + e.Message;
            }
        }

        static (string, string) SplitLast(string rest)
        {
            // The path is the first word that names an object; the rest is the value.
            var words = rest.Split(' ');
            for (int n = words.Length - 1; n >= 1; n--)
            {
                var path = string.Join(" ", words.Take(n));
                if (TryFind(path) != null) return (path, string.Join(" ", words.Skip(n)));
            }
            return (words[0], string.Join(" ", words.Skip(1)));
        }

        static Vector2 ScreenPoint(GameObject go)
        {
            var p = go.transform.position;
            return new Vector2(p.x, p.y);
        }

        /// <summary>Presses on the object, moves by the delta over a few frames, then lets go.</summary>
        static void Swipe(GameObject go, Vector2 delta)
        {
            var start = ScreenPoint(go);
            EventSystem.PointerTarget = go;
            const int steps = 5;
            int frame = 0;
            Input.HostPointerDown(start);
            PointerInput.Drag(go, start, start + delta, steps);
            EngineHost.OnFrames(steps + 2, () =>
            {
                frame++;
                if (frame <= steps) Input.HostPointerMove(start + delta * frame / steps);
                else if (frame == steps + 1) Input.HostPointerUp(start + delta);
            });
        }

        public static GameObject Find(string path)
        {
            var go = TryFind(path);
            if (go == null) throw new InvalidOperationException("no active object at '" + path + "'");
            return go;
        }

        static GameObject TryFind(string path)
        {
            var names = path.Trim().Trim('/').Split('/');
            foreach (var root in EngineHost.Roots())
                foreach (var go in Descendants(root))
                    if (Matches(go, names)) return go;
            return null;
        }

        static bool Matches(GameObject go, string[] names)
        {
            var t = go.transform;
            for (int i = names.Length - 1; i >= 0; i--)
            {
                if (t == null || !NameMatches(t, names[i])) return false;
                t = t.parent;
            }
            return true;
        }

        /// <summary>A name, or name[n]: the n-th (from 0) active, shown sibling of that name, as in a list of clones.</summary>
        static bool NameMatches(Transform t, string name)
        {
            int open = name.LastIndexOf('[');
            if (open < 0 || !name.EndsWith("]") || !int.TryParse(name.Substring(open + 1, name.Length - open - 2), out int n))
                return t.name == name;
            name = name.Substring(0, open);
            if (t.name != name || t.parent == null) return false;
            int k = 0;
            foreach (Transform s in t.parent)
            {
                if (s == t) return k == n;
                if (s.name == name && s.gameObject.activeInHierarchy && !IsParked(s.gameObject)) k++;
            }
            return false;
        }

        static IEnumerable<GameObject> Descendants(GameObject root)
        {
            var queue = new Queue<GameObject>();
            queue.Enqueue(root);
            while (queue.Count > 0)
            {
                var go = queue.Dequeue();
                if (!go.activeInHierarchy || IsParked(go)) continue;
                yield return go;
                foreach (Transform c in go.transform) queue.Enqueue(c.gameObject);
            }
        }

        public static string Path(GameObject go)
        {
            var names = new List<string>();
            for (var t = go.transform; t != null; t = t.parent) names.Insert(0, t.name);
            return string.Join("/", names);
        }

        /// <summary>The UI roots (canvases) with their active objects.</summary>
        public static string Screen()
        {
            var sb = new StringBuilder();
            foreach (var root in EngineHost.Roots())
                if (root.activeInHierarchy && root.TryGetComponent<Canvas>(out _)) Write(sb, root, 0);
            return sb.ToString().TrimEnd();
        }

        public static string Tree(GameObject go)
        {
            var sb = new StringBuilder();
            Write(sb, go, 0);
            return sb.ToString().TrimEnd();
        }

        static void Write(StringBuilder sb, GameObject go, int depth)
        {
            if (!go.activeInHierarchy || IsParked(go) || (go.IsComponentFieldBlank && !Shows(go))) return;
            sb.Append(' ', depth * 2).Append(go.name);
            var details = Details(go);
            if (details.Length > 0) sb.Append("  ").Append(details);
            sb.Append('\n');
            foreach (Transform c in go.transform) Write(sb, c.gameObject, depth + 1);
        }

        /// <summary>Whether anything in the subtree has something to show (text, input, toggle, slider, button).</summary>
        static bool Shows(GameObject go)
        {
            if (Details(go).Length > 0) return true;
            foreach (Transform c in go.transform) if (c.gameObject.activeInHierarchy && Shows(c.gameObject)) return true;
            return false;
        }

        /// <summary>Parked off screen (a screen still loading its data, or an item moved out of view).</summary>
        static bool IsParked(GameObject go)
        {
            return go.transform.localPosition.x >= 5000;
        }

        static string Details(GameObject go)
        {
            var parts = new List<string>();
            // TryGetComponent never makes a blank component on a placeholder, unlike GetComponent.
            go.TryGetComponent<InputField>(out var input);
            if (input != null) parts.Add("[input \"" + input.text + "\"]");
            if (input == null && go.TryGetComponent<Text>(out var text) && !string.IsNullOrEmpty(text.text)) parts.Add("\"" + text.text.Replace("\n", "\\n") + "\"");
            // An image the game fills part way (a progress bar, say) shows how far.
            if (go.TryGetComponent<Image>(out var image) && image.fillAmount < 1) parts.Add("[fill " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) + "]");
            if (go.TryGetComponent<Toggle>(out var toggle)) parts.Add(toggle.isOn ? "[on]" : "[off]");
            if (go.TryGetComponent<Slider>(out var slider)) parts.Add("[slider " + slider.value.ToString("0.##", CultureInfo.InvariantCulture) + "]");
            if (go.TryGetComponent<Button>(out _)) parts.Add("[button]");
            return string.Join(" ", parts);
        }
    }
}
