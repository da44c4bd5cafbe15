/*
 * Holds one review result: a TQA boolean, an evaluation comment and a document type.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    internal class ReviewDetails
    {
        public bool TQAResult { get; set; }
        public string EvaluationComment { get; set; }
        public string DocumentType { get; set; }
    }
}
