using System;
using System.Threading;

namespace Garletor.Common.Licensing.Manager
{
    public class PeriodicIntervalThread : IDisposable
    {
        #region Variables

        private Thread _intervalThread;
        private AutoResetEvent _autoEvent;
        private TimeSpan _interval;

        /// <summary>
        /// Master event that is fired on a periodic basis.
        /// </summary>
        public event Action OnIntervalReached;

        #endregion

        public PeriodicIntervalThread(Action refreshLicense, TimeSpan Interval)
            : this(refreshLicense, Interval, "")
        {
        }

        /// <summary>
        /// Initializes a new PeriodicIntervalThread - periodic monitoring thread.
        /// </summary>
        /// <param name="Interval">The monitoring interval.</param>
        /// <param name="ThreadName">Name of the monitoring thread.</param>
        public PeriodicIntervalThread(Action refreshLicense, TimeSpan Interval, string ThreadName)
        {
            OnIntervalReached += refreshLicense;            
            this.Interval = Interval;

            // Created signalled, so the first WaitOne returns true at once and the first action
            // runs only after one full interval has passed.
            _autoEvent = new AutoResetEvent(true);
            _intervalThread = new Thread(this.IntervalThreadFunc)
            {
                Name = ThreadName,
                IsBackground = true
            };

            _execute = true;

            _intervalThread.Start();
        }

        /// <summary>
        /// Causes the monitoring thread to finis.
        /// </summary>
        /// <remarks>
        /// This call waits (a maximum of 1 second) for the monitoring thread to process the request.
        /// If the thread does't respond within 1 second, the thread making this call forces it to shut down.
        /// </remarks>
        public void Shutdown()
        {
            try
            {
                if (_intervalThread == null)
                    return;

                _execute = false;
                _autoEvent.Set();

                // Gives the thread up to 1000 ms to see _execute false and leave its loop before
                // it is aborted.
                bool _bExited = _intervalThread.Join(1000);
                if (!_bExited)
                {
                    _intervalThread.Abort();
                }
            }
            catch(Exception) { }
            finally
            {
                // Cleared even when Join or Abort throws, so later Shutdown or Dispose calls
                // return at once.
                _intervalThread = null;
            }
        }

        #region Private stuff

        /// <summary>
        /// The body of the monitoring thread.
        /// </summary>
        private void IntervalThreadFunc()
        {
            bool bDoSignal = false;

            while (_execute)
            {
                // WaitOne returns true when the event is Set (shutdown or interval change) and
                // false on timeout; only a timeout fires the event, so a Set restarts the wait
                // with the current interval.
                bDoSignal = _autoEvent.WaitOne(Interval);

                if (!bDoSignal)
                {
                    if (OnIntervalReached != null)
                    {
                        try
                        {
                            //fire off master event...
                            OnIntervalReached();
                        }
                        catch (Exception ex)
                        {
                            // Exceptions from the action are written to the console and the loop
                            // keeps running.
                            Console.WriteLine(ex.ToString());
                        }
                    }
                }                
            }

            // Reads the current thread's name, since Shutdown may already have set _intervalThread
            // to null when the thread reaches this line.
            Console.WriteLine(Thread.CurrentThread.Name + " Thread Terminated");
        }
        #endregion

        /// <summary>
        /// Locator event interval.
        /// </summary>
        public TimeSpan Interval
        {
            get{ return _interval; }
            set
            {
                if (_interval != value)
                {
                    //Locator event interval is being set, so signal locator event thread to wake up and recalculate sleep period...
                    _interval = value;

                    // Waking the thread makes the new interval take effect now instead of after
                    // the old wait ends.
                    if (_execute && _autoEvent != null)
                    {
                        _autoEvent.Set();
                    }
                }
            }
        }

        public void Dispose()
        {
            Shutdown();
        }

        /// <summary>
        /// Set before the constructor body runs, so the Interval setter at construction sees true
        /// while _autoEvent is still null.
        /// </summary>
        private bool _execute = true;
    }
}
