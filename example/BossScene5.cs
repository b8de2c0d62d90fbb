// BossScene5: ChangeMon with its shield and the baby prefab that a star turns into while the
// shield is up.
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        static void BossScene5()
        {
            var bm = Arena();
            var mon = Monster("ChangeMon", typeof(ChangeMon), 1.5f).GetComponent<ChangeMon>();
            mon.sheildSr = Part(mon.gameObject, "shield", 0, 0, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
            mon.monster = Monster("BabyChangeMon", typeof(BabyChangeMon), 0.6f);
            Place(mon.gameObject, 0, 2);
            ArenaFill(bm);
        }
    }
}
