using System;
using System.Windows.Threading;
using Garletor.Platform.Interfaces.Timers;

namespace Garletor.Desktop.Platform.Timers
{
    /// <summary>
    /// A wrapper for a dispatcher timer
    /// </summary>
    public class TimerWrapper : ITimerWrapper
	{
        /// <summary>
        /// Ticks are raised on the dispatcher thread that created this instance, so it must be
        /// created on the UI thread for handlers to touch UI.
        /// </summary>
        private readonly DispatcherTimer _timer;
        public Action<object, EventArgs> TickEvent { get; set; }


        /// <summary>
        /// Create a timer using the interval provided
        /// </summary>
        /// <param name="interval"></param>
        public TimerWrapper(double interval)
        {
	        // The interval is in milliseconds, e.g. 1000 gives one tick per second.
	        _timer = new DispatcherTimer {Interval = TimeSpan.FromMilliseconds(interval)};
	        // Every tick this timer handles
            _timer.Tick += (o,e)=>
            {
                // The sender passed is this wrapper, not the underlying DispatcherTimer.
                TickEvent?.Invoke(this,e);
            };
        }

        /// <summary>
        /// Create a timer using the default (250ms) interval
        /// </summary>
        public TimerWrapper()
        {
	        _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(250) };
            // Every tick this timer handles
            _timer.Tick += (o,e) =>
            {
                TickEvent?.Invoke(this, e);
            };
        }

        public void Start()
        {
            _timer.Start();
        }
        public void Stop()
        {
            _timer.Stop();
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
