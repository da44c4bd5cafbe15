/*
 * Translation state returned by ITranslateService.QueryTranslationStatus: stage, finality flag and
 * error text.
 */
namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class TranslationStatus
    {
        public TranslationStage Status { get; set; }

        public bool IsFinal { get; set; }

        public string Error { get; set; }
    }
}
