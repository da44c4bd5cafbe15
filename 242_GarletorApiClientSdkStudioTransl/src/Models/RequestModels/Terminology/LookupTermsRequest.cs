using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Terminology.Enums;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.Terminology
{
    /// <summary>
    /// A term identification query: the text of a segment, the termbases searched, the language
    /// direction, how the search matches and whether terms without a translation are returned.
    /// </summary>
    public class LookupTermsRequest
    {
        public string SegmentText { get; set; }

        public List<string> TermbaseIds { get; set; }

        public string SourceLanguageId { get; set; }

        public string TargetLanguageId { get; set; }

        public SearchType SearchType { get; set; }

        public LookupSettings Settings { get; set; }

        public bool ShowWithoutTranslations { get; set; }

        /// <summary>
        /// How the segment text is given; INLINE_BCM_JSON (the default) is the text itself.
        /// </summary>
        public LookupContentType ContentType { get; set; }
    }
}
