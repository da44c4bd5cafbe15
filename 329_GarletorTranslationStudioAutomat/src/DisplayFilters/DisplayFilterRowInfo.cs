using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.DisplayFilters
{
    /// <summary>
    /// This class holds all information about a row in the editor view
    /// </summary>
    public class DisplayFilterRowInfo : IDisplayFilterRowInfo
    {
        /// <summary>
        /// The segment pair
        /// </summary>
        public ISegmentPair SegmentPair { get; internal set; }

        /// <summary>
        /// Context Information for a given row
        /// </summary>
        public IList<IContextInfo> ContextInfo { get; set; }

        /// <summary>
        /// Is the row a segment or not
        /// </summary>
        public bool IsSegment { get; internal set; }

        /// <summary>
        /// Does the segment contain any TQA tags
        /// </summary>
        public bool ContainsTQAs { get; internal set; }

        /// <summary>
        /// Are there any tracked changes in this segment
        /// </summary>
        public bool ContainsRevisions { get; internal set; }

        /// <summary>
        /// A segment can contain both track changes and revisions, is there any track_change type changes in the segment
        /// </summary>
        public bool ContainsTrackChanges { get; internal set; }

        /// <summary>
        /// Does the segment contain feedback messages
        /// </summary>
        public bool ContainsFeedbackMessages { get; internal set; }

        /// <summary>
        /// True if this is the first occurrence of a repeated segment and it is not excluded from locking
        /// </summary>
        public bool RepetitionFirstOccurrence { get; internal set; }
        /// <summary>
        /// True if this is a repeated segment and it is excluded from locking
        /// </summary>
        public bool RepetitionExcludeFirstOccurrence { get; internal set; }
    }
}
