/*
 * Puts a Stopwatch behind IStopWatch; the factory returns a new, stopped wrapper on each call, so
 * no two callers share a watch.
 */
using System.Diagnostics;
using Garletor.Platform.Interfaces.Timers;

namespace Garletor.Desktop.Platform.Implementation.Timers
{
    /// <summary>
    /// IStopWatch over System.Diagnostics.Stopwatch.
    /// </summary>
    public class StopWatchWrapper : IStopWatch
    {
        private readonly Stopwatch _stopwatch = new Stopwatch();

        public void Start() => _stopwatch.Start();

        public void Stop() => _stopwatch.Stop();

        public void Reset() => _stopwatch.Reset();

        /// <summary>
        /// Includes the fraction, for example 1500 ms reads as 1.5, and it keeps growing while the
        /// watch runs.
        /// </summary>
        public double TotalSeconds => _stopwatch.Elapsed.TotalSeconds;
    }

    public class StopWatchWrapperFactory : IStopWatchFactory
    {
        public IStopWatch GetStopWatch() => new StopWatchWrapper();
    }
}
