/*
 * Holds the minimal term record: concept, language and termbase ids with the term text and status.
 * SearchTermDocument extends it with synonyms.
 */
namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology
{
    public class BasicTermDocument
    {
        public string ConceptId { get; set; }
        public string Id { get; set; }
        public string LanguageId { get; set; }
        public string TermText { get; set; }
        public string TermbaseId { get; set; }
        public string Status { get; set; }
    }
}
