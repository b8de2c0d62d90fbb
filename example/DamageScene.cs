// DamageScene: a boss scene whose target (DamageManager) never dies and counts the damage taken.
using static Example.SceneFile;

namespace Example
{
    public static partial class Scenes
    {
        static void DamageScene()
        {
            var bm = Arena();
            var target = Monster("DamageTarget", typeof(DamageManager)).GetComponent<DamageManager>();
            target.smokeParticle = Prefab("smokeParticle");
            Place(target.gameObject, 0, 2);
            ArenaFill(bm);
        }
    }
}
