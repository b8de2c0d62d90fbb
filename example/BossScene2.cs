// BossScene2: the slime, whose prefab chain splits it in two at each death, from scale 1 down to
// the 32 slimes of scale 0.5.
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        static void BossScene2()
        {
            var bm = Arena();
            GameObject next = null;
            foreach (float scale in new[] { 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1f })
            {
                var slime = Monster("Slime", typeof(SlimeMonster), scale);
                slime.GetComponent<SlimeMonster>().slime = next;
                next = slime;
            }
            Place(next, 0, 2);
            ArenaFill(bm);
        }
    }
}
