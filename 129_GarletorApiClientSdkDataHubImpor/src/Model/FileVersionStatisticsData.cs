namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// File version statistics data object
    /// </summary>
    public class FileVersionStatisticsData : BaseEvent
    {
        /// <summary>
        /// FileVersionStatistics UUID
        /// </summary>
        public string OriginatingGsKey { get; set; }
        /// <summary>
        /// Confirmation status Unspecified – word count
        /// </summary>
        public int CountUnspecifiedWords { get; set; }
        /// <summary>
        /// Confirmation status Unspecified – non whitespace character count
        /// </summary>
        public int CountUnspecifiedCharacters { get; set; }
        /// <summary>
        /// Confirmation status Unspecified – segment count
        /// </summary>
        public int CountUnspecifiedSegments { get; set; }
        /// <summary>
        /// Confirmation status Unspecified – placeable count
        /// </summary>
        public int CountUnspecifiedPlaceables { get; set; }
        /// <summary>
        /// Confirmation status Unspecified – tag count
        /// </summary>
        public int CountUnspecifiedTags { get; set; }
        /// <summary>
        /// Confirmation status Draft – word count
        /// </summary>
        public int CountDraftWords { get; set; }
        /// <summary>
        /// Confirmation status Draft – non whitespace character count
        /// </summary>
        public int CountDraftCharacters { get; set; }
        /// <summary>
        /// Confirmation status Draft – segment count
        /// </summary>
        public int CountDraftSegments { get; set; }
        /// <summary>
        /// Confirmation status Draft – placeable count
        /// </summary>
        public int CountDraftPlaceables { get; set; }
        /// <summary>
        /// Confirmation status Draft – tag count
        /// </summary>
        public int CountDraftTags { get; set; }
        /// <summary>
        /// Confirmation status Translated – word count
        /// </summary>
        public int CountTranslatedWords { get; set; }
        /// <summary>
        /// Confirmation status Translated – non whitespace character count
        /// </summary>
        public int CountTranslatedCharacters { get; set; }
        /// <summary>
        /// Confirmation status Translated – segment count
        /// </summary>
        public int CountTranslatedSegments { get; set; }
        /// <summary>
        /// Confirmation status Translated – placeable count
        /// </summary>
        public int CountTranslatedPlaceables { get; set; }
        /// <summary>
        /// Confirmation status Translated – tag count
        /// </summary>
        public int CountTranslatedTags { get; set; }
        /// <summary>
        /// Confirmation status Rejected Translation – word count
        /// </summary>
        public int CountRejectedTranslationWords { get; set; }
        ///<summary>
        ///Confirmation status Rejected Translation – non whitespace character count
        /// </summary>
        public int CountRejectedTranslationCharacters { get; set; }
        /// <summary>
        /// Confirmation status Rejected Translation – segment count
        /// </summary>
        public int CountRejectedTranslationSegments { get; set; }
        /// <summary>
        /// Confirmation status Rejected Translation – placeable count
        /// </summary>
        public int CountRejectedTranslationPlaceables { get; set; }
        /// <summary> 
        /// Confirmation status Rejected Translation – tag count
        /// </summary>
        public int CountRejectedTranslationTags { get; set; }
        /// <summary>
        /// Confirmation status Approved Translation – word count
        /// </summary>
        public int CountApprovedTranslationWords { get; set; }
        /// <summary>
        /// Confirmation status Approved Translation – non whitespace character count
        /// </summary>
        public int CountApprovedTranslationCharacters { get; set; }
        /// <summary>
        /// Confirmation status Approved Translation – segment count
        /// </summary>
        public int CountApprovedTranslationSegments { get; set; }
        /// <summary>
        /// Confirmation status Approved Translation – placeable count
        /// </summary>
        public int CountApprovedTranslationPlaceables { get; set; }
        /// <summary>
        /// Confirmation status Approved Translation – tag count
        /// </summary>
        public int CountApprovedTranslationTags { get; set; }
        /// <summary>
        /// Confirmation status Rejected SignOff – word count
        /// </summary>
        public int CountRejectedSignOffWords { get; set; }
        /// <summary>
        /// Confirmation status Rejected SignOff – non whitespace character count
        /// </summary>
        public int CountRejectedSignOffCharacters { get; set; }
        /// <summary>
        /// Confirmation status Rejected SignOff – segment count
        /// </summary>
        public int CountRejectedSignOffSegments { get; set; }
        /// <summary>
        /// Confirmation status Rejected SignOff – placeable count
        /// </summary>
        public int CountRejectedSignOffPlaceables { get; set; }
        /// <summary>
        /// Confirmation status Rejected SignOff – tag count
        /// </summary>
        public int CountRejectedSignOffTags { get; set; }
        /// <summary>
        /// Confirmation status Approved SignOff – word count
        /// </summary>
        public int CountApprovedSignOffWords { get; set; }
        /// <summary>
        /// Confirmation status Approved SignOff – non whitespace character count
        /// </summary>
        public int CountApprovedSignOffCharacters { get; set; }
        /// <summary>
        /// Confirmation status Approved SignOff – segment count
        /// </summary>
        public int CountApprovedSignOffSegments { get; set; }
        /// <summary>
        /// Confirmation status Approved SignOff – placeable count
        /// </summary>
        public int CountApprovedSignOffPlaceables { get; set; }
        /// <summary>
        /// Confirmation status Approved SignOff – tag count
        /// </summary>
        public int CountApprovedSignOffTags { get; set; }
    }
}
