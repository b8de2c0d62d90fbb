// BossScene7: the whale with its bubble prefab (tag Bubble), whose animator and collider start off.
using UnityEngine;
using static Example.SceneFile;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// The whale scene follows the same order as the other boss scenes: Arena first, then the
        /// prefabs, then the placed instance, and ArenaFill last.
        /// </summary>
        static void BossScene7()
        {
            var bm = Arena();
            var whale = Monster("Whale", typeof(WhaleBossMonster), 2).GetComponent<WhaleBossMonster>();
            // The tail sits at local x 0.6 under the whale, whose scale is 2, so it shows 1.2
            // units right of the whale's centre.
            whale.sr2 = Part(whale.gameObject, "whaleTail", 0.6f, 0, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
            whale.bubble = Prefab("Bubble", "Bubble", 0, typeof(SpriteRenderer), typeof(Animator), typeof(CircleCollider2D));
            whale.bubble.GetComponent<SpriteRenderer>().sprite = new Sprite("Bubble");
            whale.bubble.GetComponent<Animator>().enabled = false;
            whale.bubble.GetComponent<CircleCollider2D>().enabled = false;
            Place(whale.gameObject, 0, 2.5f);
            // The whale is placed before ArenaFill, so Fill finds the instance's script among the
            // scene's objects and fills its null fields.
            ArenaFill(bm);
        }
    }
}
