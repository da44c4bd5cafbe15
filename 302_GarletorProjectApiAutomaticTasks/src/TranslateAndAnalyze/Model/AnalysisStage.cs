/*
 * States of an analysis, with NotStarted as the default zero value.
 */
namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public enum AnalysisStage
    {
        NotStarted,
        InProgress,
        Successful,
        Failed
    }
}
