/*
 * Wraps a repository so that each call is recorded as a method name plus its arguments, queued on
 * a background worker, and replayed later against the wrapped repository through reflection. The
 * worker's state and finish callback are passed through unchanged. Start must run before any call
 * is recorded, because AddWorkItem drops anything that arrives outside the Started state.
 */
using System;
using System.Reflection;
using log4net;
using Garletor.Desktop.ProductTelemetrics.Contracts;
using Garletor.Desktop.ProductTelemetrics.Repository.Contracts;

namespace Garletor.Desktop.ProductTelemetrics.Service
{
    public enum QueuedWorkerState
    {
        NotStarted,
        Started,
        Finishing,
        Finished
    }

    internal class QueuedProductTelemetricsRepository : IProductTelemetricsRepository
    {
        private class WorkItem
        {
            public object[] Parameters { get; private set; }
            public string MethodName { get; private set; }

            /// <summary>
            /// Rejects an empty name, a null array when arguments are expected, and an array whose
            /// length differs from parameteresNo. A null array is accepted when the count is zero.
            /// </summary>
            public WorkItem(string methodName, int parameteresNo, params object[] parameters)
            {
                if (string.IsNullOrEmpty(methodName))
                    throw new ArgumentNullException("methodName");

                if (parameteresNo > 0 && parameters == null)
                    throw new ArgumentNullException("parameters");

                if (parameters != null && parameters.Length != parameteresNo)
                    throw new ArgumentException("Wrong number of parameters", "parameters");

                Parameters = parameters;
                MethodName = methodName;
            }
        }

        private static readonly ILog Log = LogManager.GetLogger(typeof(QueuedProductTelemetricsRepository).FullName);

        private readonly IProductTelemetricsRepository _repository;
        private readonly QueuedBackgroundWorker<WorkItem> _worker;

        public QueuedWorkerState WorkerState { get { return _worker.State; } }

        public Action OnWorkFinished
        {
            get
            {
                return _worker.OnWorkFinished;
            }
            set
            {
                _worker.OnWorkFinished = value;
            }
        }

        public QueuedProductTelemetricsRepository(IProductTelemetricsRepository repository)
        {
            if (repository == null)
                throw new ArgumentNullException("repository");

            _repository = repository;
            _worker = new QueuedBackgroundWorker<WorkItem>(ProcessWorkItem);
        }

        public void Start()
        {
            _worker.Start();
        }

        public void Stop()
        {
            _worker.Stop();
        }

        public void PersistTmData(TmData tmData)
        {
            // The current method's name, "PersistTmData", is the key that ProcessWorkItem later
            // looks up on the repository interface, so it must match a method name there.
            var methodName = MethodBase.GetCurrentMethod().Name;
            // params wraps tmData into a one-element array even when tmData is null, which gives
            // prms a count of 1.
            AddWorkItem(methodName, tmData);
        }

        private void AddWorkItem(string methodName, params object[] parameters)
        {
            if (_worker.State != QueuedWorkerState.Started)
                return;       

            var prms = 0;
            if (parameters != null)
                prms = parameters.Length;

            // Failures while building or queuing the item are logged here, so they never reach the
            // caller.
            try
            {
                var item = new WorkItem(methodName, prms, parameters);
                _worker.AddItem(item);
            }
            catch (Exception exc)
            {
                Log.Error("Failed to queue PersistTmData work: ", exc);
            }
        }

        private void ProcessWorkItem(WorkItem workItem)
        {
            var type = typeof(IProductTelemetricsRepository);
            // The method is looked up by name on the interface rather than the concrete type, then
            // invoked on the wrapped repository. Exceptions thrown by the target arrive wrapped in
            // TargetInvocationException and are logged by the worker.
            var method = type.GetMethod(workItem.MethodName);
            if (method == null)
            {
                Log.Error(string.Format("Method name not found while processing work item {0}", workItem.MethodName));
                return;
            }

            if (workItem.Parameters != null && workItem.Parameters.Length > 0)
            {
                method.Invoke(_repository, workItem.Parameters);
            }
            else
            {
                method.Invoke(_repository, null);
            }
        }
    }
}
