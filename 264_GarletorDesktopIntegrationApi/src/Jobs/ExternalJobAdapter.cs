/*
 * Runs an external job inside the studio's job framework. ExternalJobRequest takes its name from
 * the job and forwards progress events to the execution context when progress reporting is on. It
 * attaches the job's cancel callback for the duration of Execute. The job receives an adapter
 * exposing only the context's cancellation state, cancel requests and progress reporting.
 */
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.IntegrationApi.Jobs
{
    internal class ExternalJobRequest : AbstractJobRequest
    {
        private readonly IExternalJob _externalJob;

        public ExternalJobRequest(IExternalJob externalJob) : base(externalJob.JobName)
        {
            _externalJob = externalJob;
            Name = _externalJob.JobName;
        }

        public ExternalJobRequest(bool reportsProgress, IExternalJob externalJob) : 
            base(externalJob.JobName, reportsProgress)
        {
            _externalJob = externalJob;
            Name = _externalJob.JobName;
        }

        public override void Execute(IJobExecutionContext context)
        {
            if (ReportsProgress)
            {
                // Progress is forwarded only when the request reports progress and the job
                // implements IExternalJobWithProgress; other jobs run without updates.
                var externalJobWithProgress = _externalJob as IExternalJobWithProgress;
                if (externalJobWithProgress != null)
                {
                    // This handler is not removed here, so each Execute call on the same job
                    // instance adds another forwarding handler.
                    externalJobWithProgress.ProgressReported += (sender, args) =>
                    {
                        context.ReportProgress(args.PercentComplete, args.StatusMessage);
                    };
                }
            }

            context.Canceled += _externalJob.JobCanceled;
            var externalJobContext = new ExternalJobExecutionContextAdapter(context);
            _externalJob.Execute(externalJobContext);
            // If the job's Execute throws, this line is not reached and the cancel handler stays
            // attached to the context.
            context.Canceled -= _externalJob.JobCanceled;
        }
    }

    internal class ExternalJobExecutionContextAdapter : IExternalJobExecutionContext
    {
        private readonly IJobExecutionContext _jobExecutionContext;

        public ExternalJobExecutionContextAdapter(IJobExecutionContext jobExecutionContext)
        {
            _jobExecutionContext = jobExecutionContext;
        }

        public bool CancelRequested => _jobExecutionContext.CancelRequested;

        public void Cancel()
        {
            _jobExecutionContext.Cancel();
        }

        public void ReportProgress(int percentComplete, string statusMessage)
        {
            _jobExecutionContext.ReportProgress(percentComplete, statusMessage);
        }
    }
}
