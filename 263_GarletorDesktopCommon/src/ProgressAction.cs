/*
 * A base for long work that can be paused and cancelled, tracking status, percent and message, and
 * raising one event for each status change. StartAction raises Start, calls Run and marks
 * completion only if Run left the status at Running, so a cancel or error set during Run is kept.
 * An exception from Run becomes an Error status that carries the full exception text. Pause,
 * Resume and CancelAction may come from other threads. They meet the worker inside
 * CheckCancelAndPause through a monitor on the instance itself.
 */
using System;
using System.Threading;

namespace Garletor.Desktop.Common
{
    /// <summary>
    /// Base class for a long task. Run executes on the thread that calls StartAction. Run should
    /// report through OnProgress and stop when CheckCancelAndPause returns true. Status moves from
    /// NotStarted to Running, then to Completed, Cancelled, Error or FatalError.
    /// </summary>
    public abstract class ProgressAction
    {
        public delegate void ProgressEventHandler(ProgressAction sender, int progress, string message);

        private string _name = "";
        /// <summary>
        /// Nothing in this class reads Weight. It only stores a value for callers, 100 unless set.
        /// </summary>
        private int _weight = 100;
        private bool _cancel = false;
        private bool _pause = false;
        private string _message = "";
        private ProgressResult _status = ProgressResult.NotStarted;
        private int _progress = 0;

        public event EventHandler Start;
        public event ProgressEventHandler Progress;
        public event EventHandler Complete;
        public event EventHandler Cancel;
        public event EventHandler Error;
        public event EventHandler FatalError;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public int Weight
        {
            get
            {
                return _weight;
            }
            set
            {
                _weight = value;
            }
        }

        public ProgressResult Status
        {
            get
            {
                return _status;
            }
        }

        public int PercentComplete
        {
            get
            {
                return _progress;
            }
        }

        public string Message
        {
            get
            {
                return _message;
            }
        }

        public void StartAction()
        {
            // Sets the culture so resource lookups made during Run use ResourceHelper.UILanguage
            // on this thread.
            Thread.CurrentThread.CurrentUICulture = ResourceHelper.UILanguage;

            OnStart();
            try
            {
                Run();
                // For example, a Run that returns after CheckCancelAndPause gave true leaves the
                // status at Cancelled, and Complete is not raised.
                if (_status == ProgressResult.Running)
                {
                    OnComplete();
                }
            }
            catch (Exception ex)
            {
                // ex.ToString includes the exception type and stack trace. The Error event is
                // raised on the thread running StartAction.
                OnError(ex.ToString());
            }
        }

        public void Pause()
        {
            _pause = true;
        }

        public void Resume()
        {
            // Pulse must be called while holding the same lock used by Monitor.Wait. It wakes the
            // worker so it rechecks _pause.
            lock (this)
            {
                _pause = false;
                Monitor.Pulse(this);
            }
        }
        
        /// <summary>
        /// This only sets a flag, which takes effect at the worker's next CheckCancelAndPause. A
        /// paused worker stays in Monitor.Wait until Resume is called.
        /// </summary>
        public virtual void CancelAction()
        {
            _cancel = true;
        }

        protected abstract void Run();

        /// <summary>
        /// Returns true when cancelled. OnCancel runs on every call that sees the flag, so calling
        /// again after cancelling raises Cancel again.
        /// </summary>
        protected bool CheckCancelAndPause()
        {
            lock (this)
            {
                if (_cancel)
                {
                    OnCancel();
                }
                else
                {
                    // The loop rechecks _pause after each wake, and interrupts are swallowed, so
                    // only Resume ends the pause. The cancel flag is read again afterwards in case
                    // it was set during the pause.
                    while (_pause)
                    {
                        try
                        {
                            Monitor.Wait(this);
                        }
                        catch (ThreadInterruptedException)
                        {
                        }
                    }
                    if (_cancel)
                    {
                        OnCancel();
                    }
                }
                return _cancel;
            }
        }

        protected void OnStart()
        {
            _status = ProgressResult.Running;
            if (Start != null) { Start(this, EventArgs.Empty); }
        }

        protected void OnCancel()
        {
            _status = ProgressResult.Cancelled;
            if (Cancel != null) { Cancel(this, EventArgs.Empty); }
        }

        /// <summary>
        /// Clears the stored message, then passes an empty message on to the two-argument overload,
        /// which raises Progress.
        /// </summary>
        protected void OnProgress(int progress)
        {
            _progress = progress;
            _message = "";
            OnProgress(progress, "");
        }

        protected void OnProgress(int progress, string message)
        {
            _progress = progress;
            _message = message;
            if (Progress != null) { Progress(this, progress, message); }
        }

        protected void OnComplete()
        {
            // Forces the percent to 100, whatever the last OnProgress value was.
            _progress = 100;
            _status = ProgressResult.Completed;
            if (Complete != null) { Complete(this, EventArgs.Empty); }
        }

        protected void OnError(string message)
        {
            _status = ProgressResult.Error;
            _message = message;
            if (Error != null) { Error(this, EventArgs.Empty); }
        }

        /// <summary>
        /// Nothing in this class calls this. Run calls it, and because the status is then no longer
        /// Running, StartAction skips completion.
        /// </summary>
        protected void OnFatalError(string message)
        {
            _status = ProgressResult.FatalError;
            _message = message;
            if (FatalError != null) { FatalError(this, EventArgs.Empty); }
        }
    }
}
