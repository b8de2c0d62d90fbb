// BossScene (the shield slime, which has no script in the code: it only stops stars) and what every
// boss scene holds: BossManager (tag BattleManager) with its pools of stars, smoke and damage
// numbers, BattlePrefs, BattleSoundManager on the camera, BattleAudioPool (tag AudioPool), the coin
// counter (tag CoinUi), the walls the stars turn at, the panels, and the monsters as prefabs.
using System;
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using static Example.SceneFile;

namespace Example
{
    public static partial class Scenes
    {
        static void BossScene()
        {
            var bm = Arena();
            Place(Monster("ShieldSlime", null), 0, 2);
            ArenaFill(bm);
        }

        /// <summary>The boss scenes' common objects.</summary>
        static BossManager Arena()
        {
            Camera(typeof(BattleSoundManager));
            var bm = Add<BossManager>("BossManager", "BattleManager");
            var bp = Add<BattlePrefs>("BattlePrefs");
            Add<BattleAudioPool>("BattleAudioPool", "AudioPool");
            Object("CoinUi", "CoinUi");
            bm.shuriken = Stars(typeof(BossShurikenMove));
            bm.smoke = Prefab("smoke");
            bm.sp = Pool("SpawnPool", bm.shuriken.Append(bm.smoke).ToArray());
            bm.uiSp = Pool("UiSpawnPool", Prefab("DamageText", "Untagged", 5, typeof(RectTransform), typeof(Text)));
            bm.coinSp = Pool("CoinSpawnPool", Prefab("coin"));
            bm.ruby = Prefab("ruby");
            bm.gold = Prefab("gold");
            bm.rubyText = bp.rubyText = Add<Text>("rubyText");
            Walls();
            return bm;
        }

        /// <summary>Fills the scene's fields and puts the labels on their panels.</summary>
        static void ArenaFill(BossManager bm, Dictionary<string, int> lengths = null)
        {
            Fill(new Dictionary<string, int>(lengths ?? new Dictionary<string, int>()) { ["audioSources"] = 4 }, "victoryUi", "failUi", "backUi", "backUi2");
            foreach (var (panel, texts) in new[] { (bm.victoryUi, new[] { bm.battleText, bm.backText }), (bm.failUi, new[] { bm.battleText2, bm.failText, bm.backText2 }),
                (bm.backUi, new[] { bm.backText3 }), (bm.backUi2, new[] { bm.strongText, bm.strongYesText, bm.strongNoText }) })
                foreach (var t in texts) t.transform.SetParent(panel.transform, false);
        }

        /// <summary>
        /// A monster's prefab: its sprite, a box collider on the Monster layer, its script, and its hp
        /// bar (back and fill) under a canvas group above it.
        /// </summary>
        static GameObject Monster(string name, Type script, float scale = 1, string tag = "Untagged")
        {
            var go = Prefab(name, tag, LayerMask.NameToLayer("Monster"), typeof(SpriteRenderer), typeof(BoxCollider2D));
            go.transform.localScale = Vector3.one * scale;
            var sr = go.GetComponent<SpriteRenderer>();
            sr.sprite = new Sprite(name);
            if (script == null) return go;
            var canvas = Part(go, "hpCanvas", 0, 0.7f, typeof(CanvasGroup));
            var bar = script.GetField("hpBar") == null ? null : new[] { "hpBar 0", "hpBar 1" }.Select(n => Part(canvas, n, 0, 0, typeof(Image)).GetComponent<Image>()).ToArray();
            foreach (var i in bar ?? new Image[0]) i.sprite = new Sprite("hpBar");
            var s = go.AddComponent(script);
            foreach (var (field, value) in new (string, object)[] { ("sr", sr), ("hpBar", bar), ("hpCanvasGrounp", canvas.GetComponent<CanvasGroup>()) })
                script.GetField(field)?.SetValue(s, value);
            return go;
        }

        /// <summary>A part of a prefab, at a local position under its parent.</summary>
        static GameObject Part(GameObject parent, string name, float x, float y, params Type[] components)
        {
            var go = Prefab(name, "Untagged", 0, components);
            go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = new Vector3(x, y);
            if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sr) sr.sprite = new Sprite(name);
            return go;
        }

        /// <summary>A prefab's instance in the scene, at a spot.</summary>
        static GameObject Place(GameObject prefab, float x, float y)
        {
            var go = UnityEngine.Object.Instantiate(prefab, new Vector3(x, y), Quaternion.identity);
            go.name = prefab.name;
            return go;
        }
    }
}
