// Stand-in for CodeStage Anti-Cheat Toolkit's SpeedHackDetector: once both clocks, the wall clock
// and the machine's monotonic clock, have moved a second it compares them, and calls back once when
// one ran ahead of the other by more than a second. The host may replace the clocks (the tests do).
using System;
using System.Diagnostics;
using UnityEngine;

namespace CodeStage.AntiCheat.Detectors
{
    public static class SpeedHackDetector
    {
        public static Func<double> wallClock = () => DateTime.UtcNow.Ticks / (double)TimeSpan.TicksPerSecond;
        public static Func<double> monotonicClock = () => Stopwatch.GetTimestamp() / (double)Stopwatch.Frequency;

        public static void StartDetection(Action callback)
        {
            double wall = wallClock(), mono = monotonicClock();
            Action check = null;
            check = () =>
            {
                double w = wallClock() - wall, m = monotonicClock() - mono;
                if (m < 1 || w < 1) return;
                wall += w; mono += m;
                if (Math.Abs(w - m) <= 1) return;
                Host.frameHooks.Remove(check);
                callback();
            };
            Host.frameHooks.Add(check);
        }
    }
}
