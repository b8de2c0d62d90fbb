// MiniGameScene as its scene file would build it: the mini game's manager and sounds, the merge
// ladder of pieces tagged Shuriken0, Shuriken1, ... and the effect prefabs.
using UnityEngine;
using static Example.SceneFile;

namespace Example
{
    public static partial class Scenes
    {
        static void MiniGameScene()
        {
            Camera();
            var mm = Add<MiniGameManager>("MiniGameManager");
            Add<MiniGameSoundManager>("MiniGameSoundManager");
            mm.obj = Stars();
            mm.particleObj = Prefab("particleObj");
            mm.particleObj2 = Prefab("particleObj2");
            mm.ruby = Prefab("ruby");
            Fill(null, "backUi", "backUi2", "resultPopup");
            // The make button waits for START.
            mm.createButton.interactable = false;
            Tie("MiniGameManager.ObjOneCreateTouch", null, mm.createButton);
        }
    }
}
