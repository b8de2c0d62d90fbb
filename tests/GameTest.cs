// The tests' shared start: each test gets its own prefs file, an empty cloud and store, and a new
// start of the engine stand-in with the example's scenes; Run feeds the example's commands and
// returns what they print.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.Detectors;
using Example;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    readonly string prefsFile = Path.GetTempFileName();
    readonly TextWriter console = Console.Out;
    readonly CultureInfo culture = CultureInfo.CurrentUICulture;
    readonly Func<double> wallClock = SpeedHackDetector.wallClock, monotonicClock = SpeedHackDetector.monotonicClock;
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("OBSCURED_PREFS", prefsFile);
        Console.SetOut(log);
        // The cloud, the store and the reports are the outside world's: each test starts with none.
        SavedGameClient.Files.Clear(); Social.Progress.Clear(); Social.Scores.Clear(); StandInStore.Reset();
        Start();
    }

    /// <summary>A new start of the game on the same prefs file.</summary>
    protected void Start()
    {
        Host.Reset();
        Scenes.Register();
    }

    /// <summary>Runs the example's commands, one a line, and returns what they printed.</summary>
    protected string Run(params string[] lines)
    {
        var output = new StringWriter();
        var commands = new Commands(output);
        foreach (var line in lines) commands.Run(line);
        return output.ToString();
    }

    /// <summary>The live component of that type in the scene.</summary>
    protected static T Find<T>() => Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).First(c => c != null);

    /// <summary>The live stars on the field, of one kind or of all.</summary>
    protected static GameObject[] Stars(string tag = null) => Host.Objects
        .Where(o => o.activeInHierarchy && o.tag.StartsWith("Shuriken") && (tag == null || o.tag == tag)).ToArray();

    protected static string At(GameObject o) => FormattableString.Invariant($"{o.transform.position.x} {o.transform.position.y}");

    public void Dispose()
    {
        // The scripts' OnDisable saves go to this test's own file.
        Host.Reset();
        Console.SetOut(console);
        CultureInfo.CurrentUICulture = culture;
        SpeedHackDetector.wallClock = wallClock;
        SpeedHackDetector.monotonicClock = monotonicClock;
        File.Delete(prefsFile);
    }
}
