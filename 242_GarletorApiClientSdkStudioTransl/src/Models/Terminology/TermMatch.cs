/*
 * Links one source occurrence to a list of TermDocument translations.
 */
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology
{
    public class TermMatch
    {
        public TermDocumentOccurrence Source { get; set; }
        public List<TermDocument> Translations { get; set; }
    }
}
