using System.Collections.Generic;

using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.DisplayFilters
{
    /// <summary>
    /// Represents the row information that can be used for establishing the filter
    /// </summary>
    public interface IDisplayFilterRowInfo
    {
        /// <summary>
        /// Represents the segment pair
        /// </summary>
        ISegmentPair SegmentPair { get; }

        /// <summary>
        /// Represents the contextual information that takes into account both paragraph and segment context leafs 
        /// </summary>
        IList<IContextInfo> ContextInfo { get; set; }

        /// <summary>
        /// Flag that marks whether the row represents a segment pair or a non-segment pair (source or target side)
        /// </summary>
        bool IsSegment { get; }

        /// <summary>
        /// Flag that marks whether the row contains tqa information
        /// </summary>
        bool ContainsTQAs { get; }

        /// <summary>
        /// Flag that marks whether the row contains revisions
        /// </summary>
        bool ContainsRevisions { get; }

        /// <summary>
        /// Flag that marks whether the row contains track changes
        /// </summary>
        bool ContainsTrackChanges { get; }

        /// <summary>
        /// Flag that marks whether the row contains feedback messages
        /// </summary>
        bool ContainsFeedbackMessages { get; }

        /// <summary>
        /// Flag that marks whether the source is the first occurrence of its content. 
        /// Only for source side.
        /// </summary>
        bool RepetitionFirstOccurrence { get; }

        /// <summary>
        /// Flag that marks whether the source is occurring again.
        /// Only for source side.
        /// </summary>
        bool RepetitionExcludeFirstOccurrence { get; }
    }
}
