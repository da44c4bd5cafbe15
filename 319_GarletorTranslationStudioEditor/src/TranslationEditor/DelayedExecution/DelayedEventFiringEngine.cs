using System;
using System.Collections.Generic;
using System.Threading;
using Garletor.TranslationStudio.Api.Editor.DelayedEvents;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.DelayedExecution
{
    /// <summary>
    /// Fires delayed events in regular intervals
    /// </summary>
    internal class DelayedEventFiringEngine : IDisposable, IDelayedEventFiringEngine
    {
        /// <summary>
        /// Pause and Unpause only flip this flag; the worker thread keeps running and polls it
        /// every 50 ms.
        /// </summary>
        private bool _running = true;

        private readonly List<IDelayedEventHandler> _eventHandlers = new List<IDelayedEventHandler>();
        private readonly AutoResetEvent _autoEvent = new AutoResetEvent(false);
        private readonly object _lock = new object();

        // Lifetime management
        private CancellationTokenSource _cancelationTokenSource;
        private Thread _thread;
        private bool _disposed;

        /// <summary>
        /// Adds a delayed event handler
        /// </summary>
        /// <param name="eventHandler">The event handler object</param>
        public void AddEventHandler(IDelayedEventHandler eventHandler)
        {
            lock (_lock)
            {
                // Ensure thread is started
                if (_thread == null)
                    StartWorker();

                _eventHandlers.Add(eventHandler);
                eventHandler.HandlerModified += OnHandlerModified;

                if (eventHandler.Context != null)
                {
                    // Ensure the event handler is removed if the context is disposed
                    eventHandler.Context.Disposed += (s, e) => RemoveEventHandler(eventHandler);
                }
            }
        }

        /// <summary>
        /// Removes a delayed event handler
        /// </summary>
        /// <param name="eventHandler">The event handler object</param>
        public void RemoveEventHandler(IDelayedEventHandler eventHandler)
        {
            lock (_lock)
            {
                if (_eventHandlers.Remove(eventHandler))
                    eventHandler.HandlerModified -= OnHandlerModified;

                if (_eventHandlers.Count == 0)
                    StopWorker();
            }
        }

        /// <summary>
        /// Pauses the firing engine
        /// </summary>
        public void Pause()
        {
            lock (_lock) _running = false;
        }

        /// <summary>
        /// UnPauses the firing engine
        /// </summary>
        public void Unpause()
        {
            lock (_lock) _running = true;
        }

        private void StartWorker()
        {
            _running = true;
            _cancelationTokenSource = new CancellationTokenSource();

            _thread = new Thread(() => RunLoop(_cancelationTokenSource.Token))
            {
                IsBackground = true
            };

            _thread.Start();
        }

        private void StopWorker()
        {
            // A paused engine skips this stop, so removing the last handler while paused leaves
            // the worker thread running.
            if (!_running || _thread == null) return;

            _running = false;
            _cancelationTokenSource.Cancel();
            // Setting the event wakes a worker blocked in WaitOne so it sees the cancellation
            // without waiting out the delay.
            _autoEvent?.Set();

            try
            {
                // The wait is capped at 500 ms; if the thread has not finished by then, it is
                // dropped and keeps running in the background.
                _thread.Join(500);
            }
            catch (ThreadInterruptedException)
            {
            }

            _cancelationTokenSource?.Dispose();
            _cancelationTokenSource = null;
            _thread = null;
        }

        private void RunLoop(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                if (!_running)
                {
                    Thread.Sleep(50);
                    continue;
                }

                int delay;
                IDelayedEventHandler handler;

                lock (_lock)
                {
                    // Only the choice of the next event is locked; the wait and Execute run
                    // outside the lock, so adding or removing handlers never blocks on a running
                    // handler.
                    GetNextEvent(out delay, out handler);
                }

                if (token.IsCancellationRequested)
                {
                    break;
                }

                // A delay of -1 waits with no timeout until a handler signals a change.
                var signaled = _autoEvent.WaitOne(delay);

                // Only execute if the thread wasn't awakened by an event handler modifying the event queue
                if (!signaled && handler != null)
                {
                    handler.Execute();
                }
            }
        }

        /// <summary>
        /// Finds the next event and sets up to wait for the event
        /// </summary>
        /// <param name="delay">Millisecond delay before the event would trigger</param>
        /// <param name="handler">The event handler with the next trigger time</param>
        private void GetNextEvent(out int delay, out IDelayedEventHandler handler)
        {
            long nextTriggerTime = -1;
            handler = null;

            foreach (var eventHandler in _eventHandlers)
            {
                // A TriggerTime of 0 marks a handler that is idle or has already fired.
                if (eventHandler.TriggerTime == 0) continue;

                if (eventHandler.TriggerTime < nextTriggerTime || nextTriggerTime == -1)
                {
                    nextTriggerTime = eventHandler.TriggerTime;
                    handler = eventHandler;
                }
            }

            if (nextTriggerTime == -1)
            {
                delay = -1;
                return;
            }

            var now = DateTime.UtcNow.Ticks;

            // Trigger paints as soon as possible
            if (now > nextTriggerTime)
            {
                delay = 0;
                return;
            }

            var timeDistance = new TimeSpan(nextTriggerTime - now);
            // Ticks are 100 ns; for example, 2,500,000 ticks ahead gives a delay of 250 ms.
            delay = (int)timeDistance.TotalMilliseconds;
        }

        private void OnHandlerModified()
        {
            // Stop waiting and re-evaluate triggers
            _autoEvent.Set();
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            StopWorker();
            // The list is cleared without the lock and without unsubscribing HandlerModified.
            _eventHandlers.Clear();
            _autoEvent.Dispose();
        }
    }
}
