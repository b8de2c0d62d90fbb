// The game's scenes, as the scene files would build them: each builder, a method named after its
// scene, adds the scene's objects and scripts, then fills the scripts' fields (see SceneFile).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Example.SceneFile;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>Registers each builder (a method named after its scene) and the resources.</summary>
        public static void Register()
        {
            foreach (var m in typeof(Scenes).GetMethods(BindingFlags.NonPublic | BindingFlags.Static))
                if (m.Name.Contains("Scene") && m.GetParameters().Length == 0)
                    Host.RegisterScene(m.Name, (Action)Delegate.CreateDelegate(typeof(Action), m));
            // The scene-change effects in Resources/Transitions.
            for (int i = 1; i <= 6; i++)
                Host.RegisterResource("Transitions/SMNinjaTransition " + i, Prefab("SMNinjaTransition " + i, "Untagged", 0, typeof(SMTransition)));
        }

        static void TitleScene()
        {
            Camera();
            Add<GlobalManager>("GlobalManager");
            Add<SpeedHack>("SpeedHack");
            Fill(new Dictionary<string, int> { ["bgGlobal"] = 10 });
        }

        /// <summary>The 28 stars, tagged Shuriken0..Shuriken27, each with the scripts it needs.</summary>
        static GameObject[] Stars(params Type[] components)
        {
            var stars = new GameObject[28];
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i] = Prefab("Shuriken_" + i, "Shuriken" + i, 0, new[] { typeof(SpriteRenderer), typeof(CircleCollider2D) }.Concat(components).ToArray());
                stars[i].GetComponent<SpriteRenderer>().sprite = new Sprite("Shuriken" + i);
                stars[i].GetComponent<CircleCollider2D>().radius = 0.3f;
            }
            return stars;
        }

        static void LoadingScene()
        {
            Camera();
            Add<LoadingManager>("LoadingManager");
            Fill();
        }
    }
}
