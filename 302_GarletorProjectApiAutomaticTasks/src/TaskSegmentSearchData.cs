using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// What a translation memory lookup keeps for one segment of a document: the segment pair, the
    /// results found for it and the translation built from the best of them.
    /// </summary>
    public class TaskSegmentSearchData
    {
        public TaskSegmentSearchData(ParagraphUnitId paragraphUnitId, ISegmentPair segmentPair)
        {
            ParagraphUnitId = paragraphUnitId;
            SegmentPair = segmentPair;
            SegmentId = segmentPair.Properties.Id;
        }

        public ParagraphUnitId ParagraphUnitId { get; private set; }

        public SegmentId SegmentId { get; private set; }

        public ISegmentPair SegmentPair { get; private set; }

        /// <summary>
        /// Empty when the segment was not searched or nothing was found.
        /// </summary>
        public SearchResults SearchResults { get; set; }

        /// <summary>
        /// True when the results are exact matches of the source with its tracked changes rejected.
        /// </summary>
        public bool FromRejectedVersion { get; set; }

        /// <summary>
        /// The target of the best result as a segment of the document; built when first asked for.
        /// </summary>
        public ISegment TranslationSegment { get; set; }
    }
}
