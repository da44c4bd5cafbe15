/*
 * Contract with one parameterless call for reporting parse progress.
 */
namespace Garletor.FileTypeSupport.Filters.Markdown.Parser
{
    internal interface IProgressReporter
    {
        void ReportProgress();
    }
}
