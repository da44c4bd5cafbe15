/*
 * Names the source and target language of one document as strings.
 */
namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class DocumentInfo
    {
        public string SourceLanguage { get; set; }
        public string TargetLanguage { get; set; }
    }
}
