using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// The results a translation memory lookup found for the segments of a document, by paragraph
    /// unit and segment, as the translate, analysis and project TM tasks read them.
    /// </summary>
    public interface ITranslationMemoryLookup
    {
        /// <summary>
        /// The results found for the segment, best first; null for a segment that was not looked up.
        /// </summary>
        SearchResults GetSearchResults(ParagraphUnitId paragraphUnitId, SegmentId segmentId);

        /// <summary>
        /// As <see cref="GetSearchResults(ParagraphUnitId, SegmentId)"/>; <paramref name="fromRejectedVersion"/>
        /// tells whether they are the exact matches of the source with its tracked changes rejected.
        /// </summary>
        SearchResults GetSearchResults(ParagraphUnitId paragraphUnitId, SegmentId segmentId, out bool fromRejectedVersion);

        /// <summary>
        /// The results the analysis counts the segment by.
        /// </summary>
        SearchResults GetAnalysisSearchResults(ParagraphUnitId paragraphUnitId, SegmentId segmentId);

        /// <summary>
        /// The target of the best result, as a segment of the document; null when there is none.
        /// </summary>
        ISegment GetBestTranslation(ParagraphUnitId paragraphUnitId, SegmentId segmentId);

        /// <summary>
        /// The name of the translation provider the result came from.
        /// </summary>
        string GetTranslationProviderName(SearchResult searchResult);
    }
}
