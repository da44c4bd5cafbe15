using System;
using System.Threading;

namespace Garletor.Platform.Interfaces.Timers
{
    /// <summary>
    /// A timer whose ticks run on the thread pool.
    /// </summary>
    public interface IThreadPoolTimer : IDisposable
    {
        /// <summary>
        /// Calls <paramref name="tick"/> with <paramref name="state"/> after <paramref name="interval"/> milliseconds.
        /// </summary>
        void Start(TimerCallback tick, long interval, object state = null);

        void Stop();
    }
}
