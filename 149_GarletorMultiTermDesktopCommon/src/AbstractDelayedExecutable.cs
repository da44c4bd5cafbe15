/*
 * Base for debounced actions. The constructor registers the instance with DelayedExecutionEngine,
 * and NotifyExecution stamps the current time. The engine's timer calls Execute once Delay
 * milliseconds have passed since that stamp. Execute clears the stamp, so the action runs once per
 * burst of notifications, and Dispose unregisters the instance.
 */
using System;

namespace Garletor.MultiTerm.Desktop.Common
{
    public abstract class AbstractDelayedExecutable : IDelayedExecutable, IDisposable
    {
        private int _delay;
        private DateTime? _lastExecutionTime;

        public AbstractDelayedExecutable(int delay)
        {
            _delay = delay;
            DelayedExecutionEngine.RegisterDelayedEventHandler(this);
        }

        protected void NotifyExecution()
        {
            _lastExecutionTime = DateTime.Now;
        }

        public int Delay
        {
            get{return _delay;}
            set{_delay = value;}
        }

        public DateTime? LastExecutionTime
        {
            get { return _lastExecutionTime; }
        }

        public virtual void Execute()
        {
            _lastExecutionTime = null;
        }

        #region IDisposable Members

        public void Dispose()
        {
            DelayedExecutionEngine.UnRegisterDelayedEventHandler(this);
        }

        #endregion
    }
}
