// The game's scenes, as the scene files would build them: each builder, a method named after its
// scene, adds the scene's objects and scripts, then fills the scripts' fields (see SceneFile).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PathologicalGames;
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
                // Laid out 0.3 apart in the battle trays, each star takes the touches within 0.14 of it.
                stars[i].GetComponent<CircleCollider2D>().radius = 0.14f;
            }
            return stars;
        }

        static SpawnPool Pool(string name, params GameObject[] prefabs)
        {
            var pool = Add<SpawnPool>(name);
            pool.prefabs.AddRange(prefabs.Select(p => p.transform));
            return pool;
        }

        /// <summary>Walls just outside the screen, where a star that misses turns to the next monster.</summary>
        static void Walls()
        {
            foreach (var (x, y, w, h) in new[] { (-3.3f, 0f, 1f, 12f), (3.3f, 0f, 1f, 12f), (0f, 5.5f, 8f, 1f), (0f, -5.5f, 8f, 1f) })
            {
                var wall = Object("Wall", "Untagged", typeof(BoxCollider2D));
                wall.layer = LayerMask.NameToLayer("Wall");
                wall.transform.position = new Vector3(x, y, 0);
                wall.transform.localScale = new Vector3(w, h, 1);
            }
        }

        static void LoadingScene()
        {
            Camera();
            Add<LoadingManager>("LoadingManager");
            Fill();
        }
    }
}
