using System;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.TranslationStudio.Api.Editor.DelayedEvents;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.DelayedExecution
{
    /// <summary>
    /// Debounces a UI call: each FireDelayedEvent moves the trigger to now plus the delay, so
    /// repeated calls fire only once, after the last call.
    /// </summary>
    internal class DelayedEventHandler : IDelayedEventHandler
    {
        private readonly MethodInvoker _methodInvoker;
        private readonly int _delayTime;
        private readonly ILogger<DelayedEventHandler> _logger;

        private readonly object _lockObject = new object();

        /// <summary>
        /// delayTime is in milliseconds and defaults to 100.
        /// </summary>
        public DelayedEventHandler(ILoggerFactory loggerFactory, MethodInvoker methodInvoker, int delayTime = 100)
        {
            _methodInvoker = methodInvoker;
            _delayTime = delayTime;
            _logger = loggerFactory.CreateLogger<DelayedEventHandler>();
        }

        /// <summary>
        /// Tick value (DateTime.UtcNow.Ticks) after which the delayed event should fire
        /// </summary>
        public long TriggerTime { get; private set; } = 0;

        /// <summary>
        /// The UI context in which any delegated methods should be processed in
        /// </summary>
        public Control Context { get; set; }

        /// <summary>
        /// Validation to determine if the execution context is still valid.
        /// </summary>
        public Func<bool> ContextValidator { get; set; }

        /// <summary>
        /// Notifies any listeners that the trigger time has been modified
        /// </summary>
        /// <remarks>
        /// Setting the <see cref="TriggerTime"/> should be done via <see cref="FireDelayedEvent"/> to ensure threads are awakened appropriately 
        /// </remarks>
        public Action HandlerModified { get; set; }

        /// <summary>
        /// Fires the delayed event.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        public void FireDelayedEvent()
        {
            if (Context == null)
                throw new ArgumentNullException("Context must be set before firing a delayed event.");

            lock (_lockObject)
            {
                // For example, firing at tick T with the default 100 ms sets the trigger to T +
                // 1,000,000 ticks.
                TriggerTime = DateTime.UtcNow.AddMilliseconds(_delayTime).Ticks;
            }

            // HandlerModified is called without a null check, so the handler must be registered
            // with an engine first, or this throws.
            HandlerModified();
        }

        /// <summary>
        /// Invokes the event on the delayed thread.
        /// </summary>
        public void Execute()
        {
            try
            {
                lock (_lockObject)
                {
                    // To indicate that this event should not fire again
                    TriggerTime = 0;

                    if (_methodInvoker == null)
                    {
                        return;
                    }
                }

                // The call is marshalled only from a non-UI thread onto a live control; in every
                // other case it is silently skipped.
                if (Context.IsHandleCreated && !Context.Disposing && Context.InvokeRequired)
                {
                    if (ContextValidator?.Invoke() == false)
                    {
                        _logger.LogDebug("DelayedHandlerException: Did not pass validation!");
                        return;
                    }

                    try
                    {
                        // Invoke blocks the engine thread until the UI thread has run the method.
                        Context.Invoke(_methodInvoker);
                    }
                    catch (ObjectDisposedException)
                    {
                        _logger.LogDebug("DelayedHandlerException: Context disposed before delayed event could be executed.");
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "DelayedHandlerException");
            }
        }
    }
}
