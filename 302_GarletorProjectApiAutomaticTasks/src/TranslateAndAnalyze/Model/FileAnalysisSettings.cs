/*
 * Three flags that control how cross-file repetitions and locked segments are counted and
 * reported.
 */
namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class FileAnalysisSettings
    {
        public bool ReportCrossFileRepetitions { get; set; }
        public bool ReportLockedSegmentsSeparately { get; set; }
        public bool ExcludeLockedSegments { get; set; }
    }
}
