// The game's scenes, as the scene files would build them: each builder adds the scene's objects and
// scripts, then fills the scripts' fields (see SceneFile).
using System.Collections.Generic;
using UnityEngine;
using static Example.SceneFile;

namespace Example
{
    public static class Scenes
    {
        public static void Register()
        {
            Host.RegisterScene("TitleScene", TitleScene);
            Host.RegisterScene("LoadingScene", LoadingScene);
        }

        static void TitleScene()
        {
            Camera();
            Add<GlobalManager>("GlobalManager");
            Add<SpeedHack>("SpeedHack");
            Fill(new Dictionary<string, int> { ["bgGlobal"] = 10 });
        }

        static void LoadingScene()
        {
            Camera();
            Add<LoadingManager>("LoadingManager");
            Fill();
        }
    }
}
