/*
 * Receives telemetry over a WCF contract and hands it to a background queue that writes it to a
 * SQLite-backed repository. The queue is created and started lazily the first time
 * QueuedRepository is read, so the first call of any kind builds and starts the worker, whether it
 * is a data call, OnServiceStopped or Stop. Data that arrives once the worker has left the Started
 * state is dropped.
 */
using System.ServiceModel;
using log4net;
using Garletor.Desktop.ProductTelemetrics.Common;
using Garletor.Desktop.ProductTelemetrics.Contracts;
using Garletor.Desktop.ProductTelemetrics.Repository.Contracts;
using Garletor.Desktop.ProductTelemetrics.Repository.Sqlite;

namespace Garletor.Desktop.ProductTelemetrics.Service
{
    /// <summary>
    /// A single service instance serves every call, so all clients share the repository and worker
    /// below.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ProductTelemetricsService : IProductTelemetrics
    {
        private IProductTelemetricsRepository _repository;
        private QueuedProductTelemetricsRepository _queuedRepository;
        private static readonly ILog Log = LogManager.GetLogger(typeof(ProductTelemetricsService).FullName);

        private QueuedProductTelemetricsRepository QueuedRepository
        {
            get
            {
                if (_queuedRepository == null)
                {
                    InitializeRepository();
                }
                return _queuedRepository;
            }
        }

        /// <summary>
        /// Callback that runs after Stop, once the worker's loop has ended and its queue has been
        /// disposed. Reading or assigning it creates and starts the worker if none exists yet.
        /// </summary>
        public System.Action OnServiceStopped
        {
            get
            {
                return QueuedRepository.OnWorkFinished;
            }
            set
            {
                QueuedRepository.OnWorkFinished = value;
            }
        }

        public void AddTmTelemetrics(TmData tmData)
        {
            if (QueuedRepository.WorkerState != QueuedWorkerState.Started)
                return;

            QueuedRepository.PersistTmData(tmData);
        }

        private void InitializeRepository()
        {
            Log.InfoFormat("InstanceId={0}", Settings.InstanceId);
            _repository = new ProductTelemetricsSqliteRepository();
            _queuedRepository = new QueuedProductTelemetricsRepository(_repository);

            Log.Info("Worker starting...");
            _queuedRepository.Start();
            Log.Info("Worker started.");
        }

        public void Stop()
        {
            Log.Info("Worker stopping...");
            QueuedRepository.Stop();
            Log.Info("Worker stoped.");
        }
    }
}
