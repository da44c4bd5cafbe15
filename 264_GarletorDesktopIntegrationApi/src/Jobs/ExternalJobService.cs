/*
 * Turns ExecuteExternalJobEvent messages into scheduled jobs. The constructor subscribes to the
 * event on the aggregator. Each received event's job is wrapped in a progress-reporting
 * ExternalJobRequest and handed to the job service.
 */
using System;
using System.Reactive;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.IntegrationApi.Jobs
{
    internal class ExternalJobService
    {
        private readonly IJobService _jobService;
        private readonly IEventAggregator _eventAggregator;

        public ExternalJobService(IEventAggregator eventAggregator, IJobService jobService)
        {
            _jobService = jobService;
            _eventAggregator = eventAggregator;
            SubscribeToEvents();
        }

        private void SubscribeToEvents()
        {
            _eventAggregator.GetEvent<ExecuteExternalJobEvent>().Subscribe(ExecuteExternalJob);
        }

        public void ExecuteExternalJob(ExecuteExternalJobEvent executeExternalJobEvent)
        {
            // Progress reporting is always enabled, so jobs implementing IExternalJobWithProgress
            // get their progress forwarded.
            var externalJobRequest = new ExternalJobRequest(true, executeExternalJobEvent.Job);
            _jobService.ScheduleJob(externalJobRequest);
        }
    }
}
