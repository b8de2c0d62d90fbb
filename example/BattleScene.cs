// BattleScene as its scene file would build it: the battle manager with its pools (stars, smoke,
// damage numbers, coins, the 48 monsters), the walls round the screen, and the panels' texts under
// their panels.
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
        static void BattleScene()
        {
            Camera(typeof(BattleSoundManager));
            var bm = Add<BattleManager>("BattleManager", "BattleManager");
            Add<BattlePrefs>("BattlePrefs");
            Object("CoinUi", "CoinUi").transform.position = new Vector3(-2, 4.5f, 0);

            bm.shuriken = Stars(typeof(ShurikenMove));
            bm.sp = Pool("ShurikenPool", bm.shuriken.Append(Prefab("smoke")).ToArray());
            bm.uiSp = Pool("UiPool", Prefab("DamageText", "Untagged", 0, typeof(Text)));
            bm.coinSp = Pool("CoinPool", Prefab("coin", "Untagged", 0, typeof(SpriteRenderer)));
            bm.coinSp.prefabs[0].GetComponent<SpriteRenderer>().sprite = new Sprite("coin");
            // The monsters, 1.5 units wide: hp = 5 * 2^(i/2) rounded down, doubling every two kinds
            // as the star damage table does; coin = 10 * (i + 1).
            bm.monster = new Transform[48];
            for (int i = 0; i < 48; i++)
            {
                var m = Prefab("Monster_" + i, "Untagged", LayerMask.NameToLayer("Monster"), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Monster));
                m.GetComponent<SpriteRenderer>().sprite = new Sprite("Monster" + i);
                m.GetComponent<BoxCollider2D>().size = new Vector2(1.5f, 1.5f);
                m.GetComponent<Monster>().hp = (long)(5 * Math.Pow(2, i / 2.0));
                m.GetComponent<Monster>().coin = 10 * (i + 1);
                bm.monster[i] = m.transform;
            }
            bm.monsterSp = Pool("MonsterPool", bm.monster.Select(t => t.gameObject).ToArray());
            Walls();

            Fill(new Dictionary<string, int> { ["autoAttackOnOffSp"] = 2, ["bgUp"] = 6, ["bgDown"] = 6 },
                "tutorial", "resultPopup", "backUi", "backUi2");

            // The panels' texts, and the auto attack's on sprite, which the scene shows at rest.
            bm.tutorialText.transform.SetParent(bm.tutorial.transform);
            foreach (var t in new[] { bm.battleText, bm.resultText, bm.resultTimeText })
                t.transform.SetParent(bm.resultPopup.transform);
            foreach (var t in new[] { bm.backText2, bm.strongText, bm.strongYesText, bm.strongNoText })
                t.transform.SetParent(bm.backUi2.transform);
            bm.autoAttack.sprite = bm.autoAttackOnOffSp[0];
            bm.coinDoubleCanvas.alpha = 0.5f;
        }
    }
}
