/*
 * Runs one long-running task that takes items from a blocking queue and passes each to a
 * caller-supplied action, logging any exception instead of letting it escape. State moves from
 * NotStarted to Started to Finishing to Finished, and Start and Stop act only from the state just
 * before their own. Stop marks the queue complete and schedules a continuation that disposes the
 * queue, sets Finished and runs OnWorkFinished.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using log4net;

namespace Garletor.Desktop.ProductTelemetrics.Service
{
    internal class QueuedBackgroundWorker<T> where T: class
    {
        private readonly ILog _log = LogManager.GetLogger(typeof(QueuedBackgroundWorker<T>).FullName);
        private readonly BlockingCollection<T> _workQueue = new BlockingCollection<T>();
        private readonly TaskScheduler _taskScheduler;
        private readonly Action<T> _processItem;

        private Task BackgroundTask { get; set; }
        public QueuedWorkerState State { get; private set; }
        public Action OnWorkFinished { get; set; }

        public QueuedBackgroundWorker(Action<T> processItem)
        {
            if (processItem == null)
                throw new ArgumentNullException("processItem");
            _processItem = processItem;
            State = QueuedWorkerState.NotStarted;

            // Installs a default context on the constructing thread when it has none, because
            // FromCurrentSynchronizationContext throws without one. With the default context, the
            // Stop continuation runs on a thread-pool thread.
            if (SynchronizationContext.Current == null)
            {
                SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            }
            _taskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
        }

        public void Start()
        {
            if (State != QueuedWorkerState.NotStarted)
                return;

            BackgroundTask = Task.Factory.StartNew(DoWork, TaskCreationOptions.LongRunning);
            State = QueuedWorkerState.Started;
        }

        public void AddItem(T item)
        {
            if (item == null)
                return;

            _workQueue.Add(item);
        }

        public void Stop()
        {
            if (State != QueuedWorkerState.Started)
                return;

            // The continuation is attached before CompleteAdding, so it runs once DoWork's loop
            // returns after the queue is marked complete.
            BackgroundTask.ContinueWith(_ =>
            {
                _workQueue.Dispose();

                State = QueuedWorkerState.Finished;
                if (OnWorkFinished != null)
                    OnWorkFinished();
            }
            , _taskScheduler);

            _workQueue.CompleteAdding();
            State = QueuedWorkerState.Finishing;
        }

        private void DoWork()
        {
            foreach (var consumingEnumerable in _workQueue.GetConsumingEnumerable())
            {
                // Once adding is completed, the loop exits on the next item it receives, so items
                // still queued at that point are not passed to the action.
                if (_workQueue.IsAddingCompleted)
                    break;

                var workItem = consumingEnumerable;
                try
                {
                    _processItem(workItem);
                }
                catch(Exception exc)
                {
                    _log.Error("Failed to process item: ", exc);
                }
            }
        }
    }
}
