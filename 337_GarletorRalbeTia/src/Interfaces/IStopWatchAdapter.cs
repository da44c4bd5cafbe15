/*
 * A stopwatch-style timer contract with elapsed time, running state, start, stop and restart.
 */
using System;

namespace Garletor.RalbeTia.Interfaces
{
    public interface IStopWatchAdapter
    {
        TimeSpan Elapsed { get; }
        bool IsRunning { get; }
        void Start();
        void Stop();
        void Restart();
    }
}
