using System;
using System.Timers;

namespace Garletor.Platform.Interfaces.Timers
{
    /// <summary>
    /// A timer as its users start, stop and listen to it: Elapsed is raised on a thread-pool thread,
    /// once or (with AutoReset) every Interval milliseconds while the timer is enabled.
    /// </summary>
    public interface ITimerWrapper : IDisposable
    {
        Action<object, EventArgs> TickEvent { get; set; }

        event ElapsedEventHandler Elapsed;

        bool AutoReset { get; set; }

        bool Enabled { get; }

        double Interval { get; set; }

        void Start();

        void Stop();
    }
}
