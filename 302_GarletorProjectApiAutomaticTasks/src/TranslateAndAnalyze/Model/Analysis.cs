/*
 * Holds the per-document statistics of an analysis as an array.
 */
namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class Analysis
    {
        public DocumentStatistics[] Statistics { get; set; }
    }
}
