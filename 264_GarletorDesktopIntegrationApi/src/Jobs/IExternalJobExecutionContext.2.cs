/*
 * Lets a running job check or request cancellation and report percentage progress with a status
 * message.
 */
namespace Garletor.Desktop.IntegrationApi.Jobs
{
    public interface IExternalJobExecutionContext
    {
        bool CancelRequested { get; }
        void Cancel();
        void ReportProgress(int percentComplete, string statusMessage);
    }
}
