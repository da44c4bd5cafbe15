/*
 * Groups the fuzzy bands and file analysis settings that configure an analysis.
 */
namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class AnalysisOptions
    {
        public FuzzyBand[] FuzzyBands { get; set; }
        public FileAnalysisSettings AnalysisSettings { get; set; }
    }
}
