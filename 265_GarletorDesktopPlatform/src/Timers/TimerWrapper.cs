using System;
using System.Timers;
using Garletor.Platform.Interfaces.Timers;

namespace Garletor.Desktop.Platform.Timers
{
    /// <summary>
    /// A wrapper for a timer whose Elapsed (and TickEvent) is raised on a thread-pool thread.
    /// </summary>
    public class TimerWrapper : ITimerWrapper
	{
        private readonly Timer _timer;
        public Action<object, EventArgs> TickEvent { get; set; }

        /// <summary>
        /// Create a timer using the interval provided
        /// </summary>
        /// <param name="interval"></param>
        public TimerWrapper(double interval)
        {
	        // The interval is in milliseconds, e.g. 1000 gives one tick per second.
	        _timer = new Timer(interval);
            _timer.Elapsed += (o, e) =>
            {
                // The sender passed is this wrapper, not the underlying timer.
                Elapsed?.Invoke(this, e);
                TickEvent?.Invoke(this, e);
            };
        }

        /// <summary>
        /// Create a timer using the default (250ms) interval
        /// </summary>
        public TimerWrapper() : this(250)
        {
        }

        public event ElapsedEventHandler Elapsed;

        public bool AutoReset
        {
            get => _timer.AutoReset;
            set => _timer.AutoReset = value;
        }

        public bool Enabled => _timer.Enabled;

        public double Interval
        {
            get => _timer.Interval;
            set => _timer.Interval = value;
        }

        public void Start()
        {
            _timer.Start();
        }
        public void Stop()
        {
            _timer.Stop();
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }

    public class TimerWrapperFactory : ITimerWrapperFactory
    {
	    public ITimerWrapper GetTimer(double interval)
	    {
		    return new TimerWrapper(interval);
	    }

	    public ITimerWrapper GetTimer()
	    {
		    return new TimerWrapper();
	    }
    }
}
