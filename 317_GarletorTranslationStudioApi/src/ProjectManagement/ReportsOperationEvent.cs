using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    /// <summary>
    /// Event raised when single or multiple report operation was finished.
    /// </summary>
    public class ReportsOperationEvent
    {
        /// <summary>
        /// Report defaults to null, as when one event covers several reports.
        /// </summary>
        public ReportsOperationEvent(ReportsOperationType type, IReport report = null)
        {
            Type = type;
            Report = report;
        }

        public ReportsOperationType Type { get; }

        public IReport Report { get; }
    }
}
