/*
 * What to do with the target when no match is found.
 */
namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public enum NoMatchAction
    {
        LeaveTargetEmpty,
        CopySource
    }
}
