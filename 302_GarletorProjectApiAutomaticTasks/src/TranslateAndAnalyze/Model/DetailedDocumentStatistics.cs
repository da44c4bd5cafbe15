/*
 * One slice of a document's counts, keyed by user, origin, confirmation level, fuzzy band and a
 * nullable Locked flag.
 */
namespace Garletor.ProjectApi.AutomaticTasks.TranslateAndAnalyze.Model
{
    public class DetailedDocumentStatistics
    {
        public string User { get; set; }
        public string TranslationOrigin { get; set; }
        public string ConfirmationLevel { get; set; }
        public bool? Locked { get; set; }
        public CountData Value { get; set; }
        public FuzzyBand FuzzyBand { get; set; }
    }

}
