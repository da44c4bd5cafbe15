using System;
using System.Collections.Generic;
using System.ComponentModel;
using Garletor.FileTypeSupport.Framework.NativeApi;
using IParagraphUnitProperties = Garletor.FileTypeSupport.Framework.NativeApi.IParagraphUnitProperties;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using IDocumentItemFactory = Garletor.FileTypeSupport.Framework.BilingualApi.IDocumentItemFactory;
using Garletor.TranslationStudioAutomation.IntegrationApi.DisplayFilters;

#pragma warning disable 1591

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    #region Interfaces

    /// <summary>
    /// Represents the Studio document API.
    /// </summary>
    public interface IStudioDocument
    {
        /// <summary>
        /// Raised when segment confirmation level changed.
        /// </summary>
        event EventHandler SegmentsConfirmationLevelChanged;

        /// <summary>
        /// Raised when segments translation origin changed.
        /// </summary>
        event EventHandler SegmentsTranslationOriginChanged;

        /// <summary>
        /// Raised when the content of the active segment became available.
        /// </summary>
        event EventHandler ActiveSegmentContentIsReady;

        /// <summary>
        /// Raised when the active segment changed.
        /// </summary>
        event EventHandler ActiveSegmentChanged;
                
        /// <summary>
        /// Raised when the active file changed.
        /// </summary>
        event EventHandler ActiveFileChanged;

        /// <summary>
        /// Raised when the active file properties have changed.
        /// </summary>
        event EventHandler ActiveFilePropertiesChanged;

        /// <summary>
        /// Raised when the content of the document changed.
        /// </summary>
        event EventHandler<DocumentContentEventArgs> ContentChanged;

        /// <summary>
        /// Raised when the document filter changed.
        /// </summary>
        event EventHandler<DocumentFilterEventArgs> DocumentFilterChanged;

        /// <summary>
        /// Raised when a segment on the target side was edited by the user.
        /// </summary>
        event EventHandler SegmentTranslated;

        /// <summary>
        /// Returns the current project.
        /// </summary>
        FileBasedProject Project { get; }

        /// <summary>
        /// Returns all the files in the currrent project.
        /// </summary>
        IEnumerable<ProjectFile> Files { get; }

        /// <summary>
        /// Represents the mode in which the document is currently open.
        /// </summary>
        EditingMode Mode { get; }

        /// <summary>
        /// Gets the properties' factory.
        /// </summary>
        IPropertiesFactory PropertiesFactory { get; }

        /// <summary>
        /// Gets the items' factory.
        /// </summary>
        IDocumentItemFactory ItemFactory { get; }

        /// <summary>
        /// Gets the active project file.
        /// </summary>
        ProjectFile ActiveFile { get; }

        /// <summary>
        /// Gets the active file properties.
        /// </summary>
        IFileProperties ActiveFileProperties { get; }

        /// <summary>
        /// Gets the active segment pair.
        /// </summary>
        ISegmentPair ActiveSegmentPair { get; }

        /// <summary>
        /// Gets a value indicating whether a translation provider was added.
        /// </summary>
        bool IsTranslationProviderAvailable { get; }

        /// <summary>
        /// Gets the current display filter.
        /// </summary>
        IDisplayFilter DisplayFilter { get; }

        /// <summary>
        /// Gets the selection properties.
        /// </summary>
        DocumentSelection Selection { get; }

        /// <summary>
        /// Gets the current focused content inside the document.
        /// </summary>
        FocusedDocumentContent FocusedDocumentContent { get; }

        /// <summary>
        /// Gets the segment pairs.
        /// </summary>
        IEnumerable<ISegmentPair> SegmentPairs { get; }

        /// <summary>
        /// Gets the filtered segment pairs.
        /// </summary>
        IEnumerable<ISegmentPair> FilteredSegmentPairs { get; }

        /// <summary>
        /// Gets the total number of segment pairs in the document.
        /// </summary>
        int TotalSegmentPairsCount { get; }

        /// <summary>
        /// Gets the number of filtered segment pairs in the document.
        /// </summary>
        int FilteredSegmentPairsCount { get; }

        /// <summary>
        /// Gets the selected segment pairs.
        /// </summary>
        /// <returns>The selected segment pairs.</returns>
        IEnumerable<ISegmentPair> GetSelectedSegmentPairs();

        #region Comments

        /// <summary>
        /// Gets the segment pair's comments.
        /// </summary>
        /// <param name="segmentPair">The segment pair.</param>
        /// <returns>The comments, or null if the segment doesn't have any comments.</returns>
        IEnumerable<IComment> GetCommentsFromSegment(ISegmentPair segmentPair);

        /// <summary>
        /// Adds a comment on the given segment.
        /// </summary>
        /// <param name="segmentPair">The segment pair.</param>
        /// <param name="text">The comment text.</param>
        /// <param name="severity">The comment severity.</param>
        void AddCommentOnSegment(ISegmentPair segmentPair, string text, Severity severity);

        /// <summary>
        /// Adds a comment on the target selection.
        /// </summary>
        /// <param name="text">The comment text.</param>
        /// <param name="severity">The comment severity.</param>
        void AddCommentOnTargetSelection(string text, Severity severity);

        /// <summary>
        /// Updates the given comment on the given segment pair.
        /// </summary>
        /// <param name="segmentPair">The segment pair.</param>
        /// <param name="commentToUpdate">The comment that will be updated.</param>
        /// <param name="text">The comment text.</param>
        /// <param name="severity">The comment severity.</param>
        void UpdateCommentOnSegment(ISegmentPair segmentPair, IComment commentToUpdate, string text, Severity severity);

        /// <summary>
        /// Deletes the given comment from the given segment pair.
        /// </summary>
        /// <param name="segmentPair">The segment pair.</param>
        /// <param name="commentToDelete">The comment to be deleted.</param>
        void DeleteCommentOnSegment(ISegmentPair segmentPair, IComment commentToDelete);

        /// <summary>
        /// Deletes all the comments from the given segment pair.
        /// </summary>
        /// <param name="segmentPair">The segment pair.</param>
        void DeleteAllCommentsOnSegment(ISegmentPair segmentPair);

        /// <summary>
        /// Deletes all the comments from active document's segment pairs.
        /// </summary>
        /// <remarks>Since this method deletes all the comments from all segment pairs,
        /// the update events will not be fired for each comment.
        /// This means that you will have to take care of that and maybe fire some type
        /// of consolidated update event at the end, or whatever it is needed for your
        /// update logic to work.</remarks>
        void DeleteAllCommentsWithoutNotification();

        #endregion Comments

        #region Segments

        /// <summary>
        /// Changes the given segment's confirmation level.
        /// </summary>
        /// <param name="segmentPair">The segment pair.</param>
        /// <param name="newConfirmationLevel">The new confirmation level.</param>
        void ChangeConfirmationLevelOnSegment(ISegmentPair segmentPair, ConfirmationLevel newConfirmationLevel);

        /// <summary>
        /// Changes the given segment's translation origin.
        /// </summary>
        /// <param name="segmentPair">The segment pair.</param>
        /// <param name="originType">The new origin type.</param>
        void ChangeTranslationOriginOnSegment(ISegmentPair segmentPair, string originType);

        #endregion Segments

        #region Getters / Setters

        /// <summary>
        /// Gets the active segment pair.
        /// </summary>
        /// <returns>The segment pair that has the focus.</returns>
        ISegmentPair GetActiveSegmentPair();

        /// <summary>
        /// Gets a segment pair by row number.
        /// </summary>
        /// <param name="rowNumber">The row number of the segment.</param>
        /// <returns>The segment pair that has corresponding row number.</returns>
        ISegmentPair GetSegmentPair(int rowNumber);

        /// <summary>
        /// Gets the segment pair by paragraph ID and segment number.
        /// </summary>
        /// <param name="paragraphUnitId">The ID of the paragraph in which to look.</param>
        /// <param name="segmentId">The ID of the segment to search.</param>
        /// <returns>The segment pair that has corresponding row number.</returns>
        ISegmentPair GetSegmentPair(string paragraphUnitId, string segmentId);

        /// <summary>
        /// Sets the active segment pair.
        /// </summary>
        /// <param name="projectFile">The document containing the specified segment.</param>
        /// <param name="segmentNumber">The segment number to be made active.</param>
        /// <param name="setFocusOnSegment">Indicates whether focus must be set on
        /// the target side of the segment.</param>
        /// <returns>Whether the segment became the active one or not.</returns>
        bool SetActiveSegmentPair(ProjectFile projectFile, string segmentNumber, bool setFocusOnSegment = false);

        /// <summary>
        /// Sets the active segment pair using paragraphId and Segment IDs
        /// </summary>
        /// <param name="paragraphId">The ID of the paragraph in which to look.</param>
        /// <param name="segmentNumber">The ID of the segment to be made active.</param>
        /// <param name="setFocusOnSegment">Indicates whether focus must be set on
        /// the target side of the segment.</param>
        /// <returns>Whether the segment became the active one or not.</returns>
        bool SetActiveSegmentPair(string paragraphId, string segmentNumber, bool setFocusOnSegment = false);

        /// <summary>
        /// Gets a flag that indicates whether or not the selected segments contain revisions
        /// </summary>
        /// <returns>
        /// True if one or more selected segments have revisions. False otherwise.
        /// </returns>
        bool SelectedSegmentsContainRevisions();

        #endregion Getters / Setters

        #region Processing segment pairs

        /// <summary>
        /// Processes the selected segment pairs from the active file according to the processing logic delegate.
        /// If no segment is selected, processes all the segments.
        /// </summary>
        /// <param name="processingName">The processing name.</param>
        /// <param name="process">The processing logic for each segment.</param>
        void ProcessSegmentPairs(string processingName, Action<ISegmentPair, CancelEventArgs> process);

        /// <summary>
        /// Processes the specified segment according to the processing logic delegate. Note that the
        /// specified segment must belong to the active document for which this method is called.
        /// </summary>
        /// <param name="segmentPair">The segment pair.</param>
        /// <param name="processingName">The processing name.</param>
        /// <param name="process">The processing logic for segment.</param>
        void ProcessSegmentPair(ISegmentPair segmentPair, string processingName, 
            Action<ISegmentPair, CancelEventArgs> process);

        /// <summary>
        /// Attempts to translate the active segment.
        /// </summary>
        void TryTranslateActiveSegment();

        #endregion Processing segment pairs

        #region Additional methods

        /// <summary>
        /// Returns the segment pairs of the given paragraph unit
        /// </summary>
        /// <param name="paragraphId">Paragraph unit ID</param>
        /// <returns>The segment pairs of the paragraph unit</returns>
        IEnumerable<ISegmentPair> GetSegmentPairsFromParagraph(ParagraphUnitId paragraphId);

        /// <summary>
        /// Updates properties of ParagraphUnitProperties
        /// </summary>
        /// <param name="paragraphUnitProperties">Paragraph properties</param>
        void UpdateParagraphUnitProperties(IParagraphUnitProperties paragraphUnitProperties);

        /// <summary>
        /// Updates properties of a SegmentPair object
        /// </summary>
        /// <param name="segmentPair">Segment Pair</param>
        /// <param name="segmentPairProperties">Segment properties</param>
        void UpdateSegmentPairProperties(ISegmentPair segmentPair, 
            Garletor.FileTypeSupport.Framework.NativeApi.ISegmentPairProperties segmentPairProperties);

        /// <summary>
        /// Updates a SegmentPair object
        /// </summary>
        /// <param name="segmentPair">Segment Pair</param>
        void UpdateSegmentPair(ISegmentPair segmentPair);

        /// <summary>
        /// Applies a display filter on the document's segments
        /// </summary>
        /// <param name="filter">Display filter to be applied.</param>
        void ApplyFilterOnSegments(IDisplayFilter filter);

        /// <summary>
        /// Accept all tracked changes for translation units from current document
        /// </summary>
        void AcceptAllTrackedChanges(ConfirmationLevel newConfirmationLevel);

        /// <summary>
        /// Gets parent IParagraphUnit of ISegmentPair
        /// </summary>
        /// <param name="segmentPair">Segment Pair for which we search the parent paragraph unit</param>
        IParagraphUnit GetParentParagraphUnit(ISegmentPair segmentPair);

        /// <summary>
        /// Finds a certain text in a specified segment.
        /// </summary>
        /// <param name="segmentNumber">The number of the segment in which to find the text.</param>
        /// <param name="text">The string of text to be found.</param>
        /// <param name="highlightText">Indicates if text should be highlighted.</param>
        /// <param name="searchInSource">Indicates if text shuld be search in the segment source.</param>
        /// <returns>True if the test was found, false otherwise.</returns>
        bool FindTextInSegment(string segmentNumber, string text, bool highlightText, bool searchInSource);

        #endregion Additional methods

        /// <summary>
        /// If the document is in a dirty state, this property is true.
        /// </summary>
        bool IsDirty { get; }
    }
    #endregion Interfaces
}
