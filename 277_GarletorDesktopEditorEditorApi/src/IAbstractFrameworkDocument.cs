using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;

namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// The editing side of one document: the active range, fragments, and segment and tag
    /// operations.
    /// </summary>
    public interface IAbstractFrameworkDocument: IDocument
    {
        #region Events

        event EventHandler<FrameworkDocumentContentChangedEventArgs> ContentChanged;

        #endregion

        #region Public methods

        IDocumentItemFactory ItemFactory { get;set; }

        IPropertiesFactory PropertiesFactory { get; }

        IDocumentProperties DocumentProperties { get;set; } 

        IDocumentFragment CreateDocumentFragment();

        IDocumentFragment Copy();

        /// <summary>
        /// With true, the copy is extended so it does not cut through a revision.
        /// </summary>
        IDocumentFragment CopyInternal(bool extendSelectionToIncludeRevision);

        void Replace(IDocumentFragment newContent);


        /// <summary>
        /// Insert a new pair of segments starting at the active range.
        /// If the active range is non-empty, then it's deleted first.
        /// Segments are never inserted into/under:
        /// - tags
        /// - comments
        /// - placeholder tags
        /// - bookmarks
        /// - location markers
        /// Note that this method doesn't check for memberships - you can call it on a range that shouldn't allow it, so avoid doiing that.
        /// </summary>
        /// <param name="segmentPairProperties">
        /// The id and password for both segments will be copied from this object.
        /// </param>
        void InsertSegment(ISegmentPairProperties segmentPairProperties, ISegmentContainerNode afterSegment);

        /// <summary>
        /// Get the ranges of markup data contained within this range.
        /// Markup data includes:
        /// - tags
        /// - comments
        /// - placeholder tags
        /// - bookmarks
        /// - location markers
        /// - revision markers
        /// </summary>
        /// <param name="range">
        /// The range of nodes to test.
        /// </param>
        /// <returns>
        /// Ranges of markup data nodes.
        /// </returns>
        List<ContentRange> GetMarkupDataRanges(ContentRange range);

        /// <summary>
        /// Merge adjacent tags that represent the same tag.
        /// Begin with the node before the first node in the range, and continue until
        /// you find one that is not the same as the previous one, or you reach
        /// the first node after the range. 
        /// </summary>
        void MergeIdenticalNeighboringTags(ContentRange range);

        /// <summary>
        /// Determines the document content position that is closest to a message location
        /// </summary>
        Position GetNearestPosition(IMessageLocation messageLocation);

        /// <summary>
        /// Turns ghost tags back into normal tags.
        /// </summary>
        void RestoreGhostTags();

                #endregion
    }
}
