// The start: does what Unity does for the game's scripts. It registers the scenes, loads
// TitleScene and reads commands, one a line, from standard input or from the file named as its
// argument (see Commands).
using System;
using System.IO;
using UnityEngine;

namespace Example
{
    static class Program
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
            return 0;
        }
    }
}
