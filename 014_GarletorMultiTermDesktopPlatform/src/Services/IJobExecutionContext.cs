namespace Garletor.MultiTerm.Desktop.Platform.Services
{
    /// <summary>
    /// What a running job can report and be asked: its progress and whether it is to stop.
    /// </summary>
    public interface IJobExecutionContext
    {
        void ReportProgress(int percentComplete);

        void ReportProgress(int percentComplete, string statusMessage);

        void ReportProgress(string statusMessage);

        /// <summary>
        /// True once the user asked the job to stop.
        /// </summary>
        bool CancelRequested { get; }

        /// <summary>
        /// Ends the job as cancelled.
        /// </summary>
        void Cancel();
    }
}
