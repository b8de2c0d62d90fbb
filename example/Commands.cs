// The player's part of the start: each command line becomes what the player would do (touch, press
// a button, wait, the back key) or a look at the screen.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public class Commands
    {
        readonly TextWriter output;
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        public Commands(TextWriter output) { this.output = output; }

        /// <summary>Runs one command line; an error in it is printed, not thrown.</summary>
        public void Run(string line)
        {
            string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) return;
            try
            {
                switch (w[0])
                {
                    case "load": Host.LoadScene(w[1]); break;
                    case "wait": Wait(float.Parse(w[1], inv)); break;
                    case "tap": Tap(Point(w, 1)); break;
                    case "drag": Drag(Point(w, 1), Point(w, 3)); break;
                    case "click": Click(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null); break;
                    case "key" when w.Length > 1 && w[1] == "escape": Host.Key(KeyCode.Escape); Host.Frame(); break;
                    case "show": Show(); break;
                    default: output.WriteLine("unknown command: " + line); break;
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is InvalidCastException || e is OverflowException)
            {
                output.WriteLine("bad command: " + line + " (" + e.Message + ")");
            }
        }

        static Vector2 Point(string[] w, int i) => new Vector2(float.Parse(w[i], inv), float.Parse(w[i + 1], inv));

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Host.Step); i > 0 && !Host.Quit; i--) Host.Frame();
        }

        public static void Tap(Vector2 p)
        {
            Host.Touch(p, true, false); Host.Frame();
            Host.Touch(p, false, true); Host.Frame();
        }

        public static void Drag(Vector2 from, Vector2 to)
        {
            Host.Touch(from, true, false); Host.Frame();
            for (int i = 1; i <= 5; i++) { Host.Touch(from + (to - from) * (i / 5f), false, false); Host.Frame(); }
            Host.Touch(to, false, true); Host.Frame();
        }

        /// <summary>
        /// A button press: calls the public method of the scene's component, then runs a frame. A
        /// handler tied to a button (SceneFile.Tie) is called only while that button takes presses.
        /// </summary>
        public void Click(string target, string arg)
        {
            if (SceneFile.ties.Any(t => t.handler == target && (t.arg == null || t.arg == arg) && Locked(t.button)))
            {
                output.WriteLine("locked button: " + target + (arg == null ? "" : " " + arg));
                return;
            }
            int dot = target.LastIndexOf('.');
            string type = target.Substring(0, dot), method = target.Substring(dot + 1);
            var component = Host.Objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(c => c.GetType().Name == type);
            if (component == null) { output.WriteLine("no " + type + " in " + Host.SceneName); return; }
            var m = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) { output.WriteLine("no button " + target); return; }
            object[] args = arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, inv) };
            try { m.Invoke(component, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            Host.Frame();
        }

        // As Unity's event system: a button takes no press while it or its object is off, it is not
        // interactable, or its canvas's raycaster is off.
        static bool Locked(Button b) => !b.interactable || !b.enabled || !b.gameObject.activeInHierarchy ||
            b.GetComponentInParent<Canvas>()?.GetComponent<GraphicRaycaster>() is GraphicRaycaster r && !r.enabled;

        /// <summary>What the screen shows: the open panels, texts, pictures that are not faded out (with the fill of a part-filled bar) and what can be touched.</summary>
        public void Show()
        {
            output.WriteLine("== " + Host.SceneName);
            var live = Host.Objects.Where(o => o.activeInHierarchy).ToArray();
            foreach (var o in live)
            {
                if (SceneFile.panels.Contains(o)) output.WriteLine(o.name + " (open)");
                if (o.GetComponentInParent<CanvasGroup>() is CanvasGroup group && group.alpha == 0) continue;
                var text = o.GetComponent<Text>();
                if (text != null && text.enabled && !string.IsNullOrEmpty(text.text)) output.WriteLine(o.name + ": " + text.text.Replace("\n", " / "));
                var image = o.GetComponent<Image>();
                if (image != null && image.enabled && image.sprite != null)
                    output.WriteLine(o.name + " [" + image.sprite.name + "]" + (image.fillAmount < 1 ? " " + (image.fillAmount * 100).ToString("0.#", inv) + "%" : ""));
                var sr = o.GetComponent<SpriteRenderer>();
                if (sr != null && sr.enabled && sr.sprite != null && sr.color.a > 0) output.WriteLine(o.name + " [" + sr.sprite.name + "]");
            }
            foreach (var o in live)
                if (o.GetComponent<Collider2D>() is Collider2D c && c.enabled)
                    output.WriteLine(o.name + " " + o.tag + " at " + o.transform.position.x.ToString("0.00", inv) + ", " + o.transform.position.y.ToString("0.00", inv));
        }
    }
}
