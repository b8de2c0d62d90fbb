// BossScene4: the hidden dino and a decoy egg that pop up in turn from nine grass patches; both
// start hidden, with their colliders off.
using UnityEngine;
using static Example.SceneFile;

namespace Example
{
    public static partial class Scenes
    {
        static void BossScene4()
        {
            var bm = Arena();
            // Placed, so the manager's fields point at a live dino, not a prefab.
            var dino = Place(Monster("HideDino", typeof(HideDinoMonster)), 0, 0);
            // Object takes no layer, so the egg's Monster layer is set next.
            var egg = Object("egg", "Untagged", typeof(SpriteRenderer), typeof(BoxCollider2D));
            egg.layer = LayerMask.NameToLayer("Monster");
            egg.GetComponent<SpriteRenderer>().sprite = new Sprite("egg");
            var hd = Add<HideDinoStageManager>("HideDinoStageManager");
            hd.dino = dino.transform;
            hd.dinoColl = dino.GetComponent<BoxCollider2D>();
            hd.dinoSr = dino.GetComponent<SpriteRenderer>();
            hd.egg = egg.transform;
            hd.eggColl = egg.GetComponent<BoxCollider2D>();
            hd.eggSr = egg.GetComponent<SpriteRenderer>();
            // Set before ArenaFill, these fields are no longer null, so Fill leaves them as they
            // are.
            hd.dinoColl.enabled = hd.eggColl.enabled = false;
            ArenaFill(bm, new System.Collections.Generic.Dictionary<string, int> { ["grassTr"] = 9 });
            // Fill has just made the nine grass transforms: a 3 by 3 grid, so i = 7 gives (0,
            // 1.8).
            for (int i = 0; i < 9; i++) hd.grassTr[i].position = new Vector3(-1.6f + i % 3 * 1.6f, -0.6f + i / 3 * 1.2f);
        }
    }
}
