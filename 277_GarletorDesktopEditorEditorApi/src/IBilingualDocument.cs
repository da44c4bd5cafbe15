using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// Source and target documents sharing one undo buffer, plus operations on paragraph units and
    /// segment properties.
    /// </summary>
    public interface IBilingualDocument: IDisposable
    {
        #region Events

        event EventHandler Disposing;

        event EventHandler<FrameworkDocumentContentChangedEventArgs> ContentChanged;

        event EventHandler<DocumentPropertiesChangedEventArgs> DocumentPropertiesChanged;

        event EventHandler<FilePropertiesChangedEventArgs> FilePropertiesChanged;

        event EventHandler<ParagraphUnitPropertiesChangedEventArgs> ParagraphUnitPropertiesChanged;

        event EventHandler<SegmentPropertiesChangedEventArgs> SegmentPropertiesChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Get the source document
        /// </summary>
        IFrameworkDocument Source { get; }

        /// <summary>
        /// Get the target document.
        /// </summary>
        IFrameworkDocument Target { get; }

        IUndoBuffer UndoBuffer { get; }

        /// <summary>
        /// Set to false after saving; edits set it to true.
        /// </summary>
        bool IsDirty { get;set; }

        IDocumentProperties DocumentProperties { get; }

        /// <summary>
        /// Input used to generate the content, and the parser used to write it out.
        /// </summary>
        IBilingualDocumentGenerator ContentInput { get; }
        IBilingualParser ContentOutput { get; }
        
        IDocumentItemFactory ItemFactory { get;set; }

        IPropertiesFactory PropertiesFactory { get; }

        #endregion

        #region Public methods

        void UpdateParagraphUnitProperties(IParagraphUnitProperties properties);

        void UpdateDocumentProperties(IDocumentProperties properties);

        void UpdateFileProperties(IFileProperties properties);

        /// <summary>
        /// The paragraph unit is given separately because the segment properties alone do not say
        /// which unit holds the pair.
        /// </summary>
        void UpdateSegmentProperties(ParagraphUnitId paragraphUnitId, ISegmentPairProperties properties);

         /// <summary>
        /// Lock a segment in a segment pair so that its contents can no longer be changed.
        /// </summary>
        /// <param name="paragraphUnitId">
        /// Identifies the paragraph unit containing the segment pair to lock.
        /// </param>
        /// <param name="segmentId">
        /// Identifies the segment pair to lock.
        /// </param>
        /// <seealso cref="UnlockSegment" />
        void LockSegment(ParagraphUnitId paragraphUnitId, SegmentId segmentId);

        /// <summary>
        /// Unlock a segment in a segment pair so that its contents can again be changed.
        /// </summary>
        /// <param name="paragraphUnitId">
        /// Identifies the paragraph unit containing the segment pair to unlock.
        /// </param>
        /// <param name="segmentId">
        /// Identifies the segment pair to unlock.
        /// </param>
        /// <see cref="LockSegment" />
        void UnlockSegment(ParagraphUnitId paragraphUnitId, SegmentId segmentId);

        /// <summary>
        /// Remove a segment pair so that its content moves into the following paragraph unit.
        /// </summary>
        /// <param name="paragraphUnitId">
        /// Identifies the paragraph unit containing the segment pair to remove.
        /// </param>
        /// <param name="segmentPairProperties">
        /// The properties used to identify the segment pair to remove.
        /// Only the <see cref="ISegmentPairProperties.Id"/> and
        /// <see cref="ISegmentPairProperties.Origin"/> properties are needed
        /// to identify the segment pair to remove.
        /// </param>
        void RemoveSegmentPair(ParagraphUnitId paragraphUnitId, ISegmentPairProperties segmentPairProperties);

        /// <summary>
        /// Apply a segment pair by clearing its origin and updating its properties.
        /// <seealso cref="ISegmentPairProperties.ResetOrigin" />
        /// For applying an unapplied segment 
        /// </summary>
        /// <param name="segmentPairProperties">
        /// The properties identifies the segment pair to apply.
        /// The origin of the segment pair is cleared, and the remaining updateable properties
        /// are then applied to the segment pair.
        /// </param>
        void ApplySegmentPair(ISegmentPairProperties segmentPairProperties);

        /// <summary>
        /// Merge segment pairs that follow each other in a paragraph unit into the first of them (which keeps its id).
        /// </summary>
        void MergeSegmentPairs(ParagraphUnitId paragraphUnitId, SegmentId[] segmentIds);

        /// <summary>
        /// Split a segment pair in two at a position of its source segment (the target stays in the first part). The
        /// first part keeps the pair's id; the second is a new pair with the given properties.
        /// </summary>
        void SplitSegmentPair(ParagraphUnitId paragraphUnitId, SegmentId segmentId, Position sourcePosition, ISegmentPairProperties newSegmentPairProperties);


        #endregion
    }
}
