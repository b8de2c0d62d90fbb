// BossScene3: the dino (tag DinoBossMonster, which its babies look for) with its egg, baby dino
// and hatching smoke prefabs.
using static Example.SceneFile;

namespace Example
{
    public static partial class Scenes
    {
        static void BossScene3()
        {
            var bm = Arena();
            var dino = Monster("Dino", typeof(DinoBossMonster), 1.5f, "DinoBossMonster").GetComponent<DinoBossMonster>();
            dino.egg = Prefab("egg", "Untagged", 0, typeof(UnityEngine.SpriteRenderer));
            dino.egg.GetComponent<UnityEngine.SpriteRenderer>().sprite = new UnityEngine.Sprite("egg");
            dino.babyDino = Monster("BabyDino", typeof(BabyDino), 0.6f);
            dino.smokeParticle = Prefab("smokeParticle");
            Place(dino.gameObject, 0, 1.5f);
            ArenaFill(bm);
        }
    }
}
