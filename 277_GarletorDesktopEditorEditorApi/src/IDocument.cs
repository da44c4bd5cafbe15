using System;

namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// Common interface for Source documents, Target documents and Bilingual documents
    /// from a user's point of view. 
    /// Units that can be committed are undoable, and only non-empty units that match their owning document
    /// type can be added.
    /// </summary>
    public interface IDocument : IDisposable
    {
        #region Events

        event EventHandler<DocumentContentChangedEventArgs> ContentChanged;

        event EventHandler<EditOperationAbortedEventArgs> AfterEditOperationAborted;

        event EventHandler<EditOperationCompletingEventArgs> EditOperationCompleting;

        event EventHandler<EditOperationCompletingEventArgs> EditOperationStarting;

        #endregion

        #region Properties

        /// <summary>
        /// The active part of the document.
        /// </summary>
        ContentRange ActiveRange
        {
            get;
        }

        IAbstractContainerNode RootContainer
        {
            get;
        }

        bool IsDirty
        {
            get;
            set;
        }

        IUndoBuffer UndoBuffer
        {
            get;
        }

        #endregion

        #region Public methods

        void MoveActiveRange(ContentRange range);

        void MoveActiveRange(IContentSelection selection);

        /// <summary>
        /// Deletes the active range.
        /// </summary>
        void Delete();

        void Replace(IDocumentFragment newContent);

        /// <summary>
        /// It is unsafe to create a CopyFragmentVisitor outside of the core, so allow
        /// the document to do it.
        /// </summary>
        /// <returns>
        /// The copied content.
        /// </returns>
        IDocumentFragment Copy();

        /// <param name="writeSegmentsAsLineBreaks">
        /// Only set to true when copying as text for a log. When copying to the clipboard, this 
        /// should always be set to false.
        /// </param>
        string CopyAsText(bool writeSegmentsAsLineBreaks);

        #endregion
    }
}
