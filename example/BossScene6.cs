// BossScene6: the alien behind two lasers (tag Laser, LaserCtrl) that switch on and off across
// the stars' way.
using System.Linq;
using UnityEngine;
using static Example.SceneFile;

namespace Example
{
    public static partial class Scenes
    {
        static void BossScene6()
        {
            var bm = Arena();
            var alien = Place(Monster("Alien", typeof(AlienBossMonster), 1.5f), 0, 2.5f).GetComponent<AlienBossMonster>();
            // The index names each laser, laser 0 at (-1.4, -1) and laser 1 at (1.4, 0.5).
            alien.laser = new[] { (-1.4f, -1f), (1.4f, 0.5f) }.Select((p, i) =>
            {
                var laser = Object("laser " + i, "Laser", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(LaserCtrl));
                laser.transform.position = new Vector3(p.Item1, p.Item2);
                // Stretched to 2.8 by 0.1, each laser is a thin bar along x.
                laser.transform.localScale = new Vector3(2.8f, 0.1f, 1);
                var sr = laser.GetComponent<SpriteRenderer>();
                sr.sprite = new Sprite("laser");
                return sr;
            }).ToArray();
            // ArenaFill comes last so Fill also fills the null fields of the two LaserCtrl scripts
            // and the alien.
            ArenaFill(bm);
        }
    }
}
