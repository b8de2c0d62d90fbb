// What a scene file holds, for the scene builders: objects with their tag, layer and components,
// prefabs (assets that the scene's scripts instantiate), and Fill, which gives every null field of
// the scene's scripts what the scene file would: a game component gets the scene's component of
// that type; GameObject, Text, Image, Transform, Sprite, AudioClip and the like get a blank object
// named after the field (with its index in an array, "bgGlobal 2"). Missing art is a blank sprite.
// Tie gives the buttons that the scripts lock the call that their OnClick makes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class SceneFile
    {
        /// <summary>The loaded scene's tied buttons (Tie) and the objects that Fill switched off.</summary>
        public static readonly List<(string handler, string arg, Button button)> ties = new List<(string, string, Button)>();
        public static readonly List<GameObject> panels = new List<GameObject>();

        public static GameObject Object(string name, string tag = "Untagged", params Type[] components)
        {
            var go = new GameObject(name) { tag = tag };
            foreach (var t in components) go.AddComponent(t);
            return go;
        }

        public static T Add<T>(string name, string tag = "Untagged") where T : Component => Object(name, tag).AddComponent<T>();

        /// <summary>The scene's camera: tagged MainCamera, orthographic size 5, with an AudioSource.</summary>
        public static GameObject Camera(params Type[] components) =>
            Object("Main Camera", "MainCamera", new[] { typeof(Camera), typeof(AudioSource) }.Concat(components).ToArray());

        /// <summary>A prefab: an asset with a tag, a layer and components; it runs nothing until instantiated.</summary>
        public static GameObject Prefab(string name, string tag = "Untagged", int layer = 0, params Type[] components)
        {
            var go = Host.Asset(name);
            go.tag = tag; go.layer = layer;
            foreach (var t in components) go.AddComponent(t);
            return go;
        }

        /// <summary>
        /// Fills the null fields of every script of the scene. lengths gives the length of each array
        /// field by its name ("bgGlobal", or "Type.field" where names clash); inactive names, the same
        /// way, the fields whose objects the scene file keeps switched off.
        /// </summary>
        public static void Fill(Dictionary<string, int> lengths = null, params string[] inactive)
        {
            lengths = lengths ?? new Dictionary<string, int>();
            ties.Clear(); panels.Clear();
            var scripts = Host.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
            foreach (var script in scripts)
                foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (f.GetValue(script) != null) continue;
                    string full = script.GetType().Name + "." + f.Name;
                    bool off = inactive.Contains(full) || inactive.Contains(f.Name);
                    Type element = f.FieldType.GetElementType();
                    if (element != null && typeof(UnityEngine.Object).IsAssignableFrom(element))
                    {
                        if (!lengths.TryGetValue(full, out int n) && !lengths.TryGetValue(f.Name, out n)) n = 0;
                        var arr = Array.CreateInstance(element, n);
                        for (int i = 0; i < n; i++) arr.SetValue(Blank(element, f.Name + " " + i, scripts, off), i);
                        f.SetValue(script, arr);
                    }
                    else if (element == null && Blank(f.FieldType, f.Name, scripts, off) is object value) f.SetValue(script, value);
                }
        }

        // A collider field is a reference the script finds at run time: the scene file leaves it empty.
        static object Blank(Type type, string name, MonoBehaviour[] scripts, bool off)
        {
            if (type == typeof(Sprite)) return new Sprite(name);
            if (type == typeof(AudioClip)) return new AudioClip(name);
            if (type == typeof(GameObject)) return BlankObject(name, off);
            if (!typeof(Component).IsAssignableFrom(type) || typeof(Collider2D).IsAssignableFrom(type)) return null;
            if (type.Namespace == null || !type.Namespace.StartsWith("UnityEngine")) return scripts.FirstOrDefault(s => type.IsInstanceOfType(s));
            var go = BlankObject(name, off);
            if (type == typeof(Transform)) return go.transform;
            var c = go.AddComponent(type);
            if (c is Canvas) go.AddComponent<GraphicRaycaster>();
            if (c is Graphic) go.AddComponent<RectTransform>();
            return c;
        }

        static GameObject BlankObject(string name, bool off)
        {
            var go = new GameObject(name);
            go.SetActive(!off);
            if (off) panels.Add(go);
            return go;
        }

        /// <summary>
        /// Ties buttons to the handler ("Type.Method") and argument that their OnClick calls; a
        /// null argument stands for any, where the handler does not use it.
        /// </summary>
        public static void Tie(string handler, object arg, params Button[] buttons)
        {
            foreach (var b in buttons) ties.Add((handler, arg?.ToString(), b));
        }
    }
}
