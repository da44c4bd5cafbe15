/*
 * Stages reported for a translation, with New as the default.
 */
namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public enum TranslationStage
    {
        New,
        Accepted,
        Converted,
        Translated,
        Successful,
        Failed
    }
}
