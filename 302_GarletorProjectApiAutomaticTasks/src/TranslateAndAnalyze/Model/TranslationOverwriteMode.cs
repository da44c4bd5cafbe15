/*
 * How existing target translations are treated; KeepExisting is the default zero value.
 */
namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public enum TranslationOverwriteMode
    {
        KeepExisting,
        OverwriteIfBetter,
        OverwriteAlways,
        OverwriteNonPerfectMatch,
    }
}
