/*
 * Holds a full term record with a float Score and an attribute list. TermDocumentOccurrence adds
 * offsets to it, and TermMatch lists it as translations.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology
{
    public class TermDocument
    {
        public string Id { get; set; }

        public string ConceptId { get; set; }

        public string ConceptHumanReadableId { get; set; }

        public string LanguageId { get; set; }

        public float Score { get; set; }

        public string Status { get; set; }

        public string TermbaseId { get; set; }

        public string TermText { get; set; }

        /// <summary>
        /// No initializer, so Attributes is null unless assigned or deserialized.
        /// </summary>
        public List<TermDocumentAttribute> Attributes { get; set; }
    }
}
