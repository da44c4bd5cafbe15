/*
 * Debounces an event. HandleEvent is subscribed in place of the real handler and only records the
 * latest sender and arguments, restarting the delay each time. A burst of events therefore yields
 * one call of the real handler, with the last arguments, once the delay has passed. The
 * non-generic subclass wraps a plain EventHandler.
 */
using System;

namespace Garletor.MultiTerm.Desktop.Common
{
    public class DelayedEventHandler<TEventArgs> : AbstractDelayedExecutable, IDisposable where TEventArgs : EventArgs
    {
        private EventHandler<TEventArgs> _realEventHandler;
        private object _lastSender;
        private TEventArgs _lastEventArgs;

        public DelayedEventHandler(EventHandler<TEventArgs> realEventHandler, int delay)
            : base(delay)
        {
            _realEventHandler = realEventHandler;
        }

        public void HandleEvent(object sender, TEventArgs e)
        {
            _lastSender = sender;
            _lastEventArgs = e;

            NotifyExecution();
        }

        public override void Execute()
        {
            base.Execute();

            object lastSender = _lastSender;
            TEventArgs lastEventArgs = _lastEventArgs;

            _realEventHandler.Invoke(_lastSender, _lastEventArgs);

            // Cleared after the call so that the last sender and arguments are not kept alive
            // between bursts.
            _lastSender = null;
            _lastEventArgs = default(TEventArgs);
        }
    }


    public class DelayedEventHandler : DelayedEventHandler<EventArgs>
    {
        public DelayedEventHandler(EventHandler realEventHandler, int delay)
            : base(new EventHandler<EventArgs>(realEventHandler.Invoke), delay)
        {
        }
    }
}
