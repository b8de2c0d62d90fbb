// The start: does what Unity does for the game's scripts. It registers the scenes, loads
// TitleScene and reads commands, one a line, from standard input or from the file named as its
// argument (see Commands). When the game quits or the input ends, it ends the player (End).
using System;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        static int Main(string[] args)
        {
            TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
            Scenes.Register();
            Host.LoadScene("TitleScene");
            var commands = new Commands(Console.Out);
            for (string line; !Host.Quit && (line = input.ReadLine()) != null;)
                commands.Run(line);
            if (Host.Quit) Console.WriteLine("(the game quit)");
            End();
            return 0;
        }

        /// <summary>Ends the player as Unity does when the game quits: every live object is disabled and
        /// destroyed with its messages, then the saved prefs are written.</summary>
        public static void End()
        {
            Host.Reset();
            ObscuredPrefs.Save();
        }
    }
}
