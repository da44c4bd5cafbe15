using System;

namespace Garletor.Platform.Interfaces.Timers
{
    /// <summary>
    /// A timer that calls <see cref="TickEvent"/> each interval while started.
    /// </summary>
    public interface ITimerWrapper
    {
        Action<object, EventArgs> TickEvent { get; set; }

        void Start();

        void Stop();
    }
}
