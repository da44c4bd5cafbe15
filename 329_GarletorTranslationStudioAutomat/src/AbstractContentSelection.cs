using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.TranslationStudio.Common.Editing;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    /// <summary>
    /// The non-sealed variant of ContentSelection
    /// </summary>
    public abstract class AbstractContentSelection
    {
        #region Private Members
        /// <summary>
        /// Range seen at the last raised Changed event; null until the first editor selection
        /// change, so that first change is always raised.
        /// </summary>
        ContentRange _lastActiveRange;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="document">the editor framework's document</param>
        /// <param name="documentSelection"> DocumentSelection that this ContentSelection belongs to </param>
        internal AbstractContentSelection(IFrameworkDocument document, DocumentSelection documentSelection)
        {
            Document = document;
            DocumentSelection = documentSelection;

            // The handler is attached here and never detached in this class, so the editor's
            // selection keeps this instance reachable while it lives.
            documentSelection.Changed += OnEditorSelectionChanged;
        }

        #endregion

        #region Public

        /// <summary>
        /// Occurs when the selection has changed.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Returns the string representation of the current selection
        /// </summary>
        /// <returns>the string that represents the selection</returns>
        public override string ToString()
        {
            ContentRange activeRange = GetActiveRange();

            // An empty or invalid range yields an empty string rather than reading text from the
            // editor.
            if (activeRange.IsEmpty || !activeRange.IsValid)
            {
                return string.Empty;
            }

            // Normalizing orders the ends so a reversed selection reads its text from start to
            // end.
            activeRange.Normalize();

            return FilterFrameworkUtilities.GetTextFromRange(activeRange);
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// True if there is no active range in the active pane
        /// </summary>
        public virtual bool IsEmpty => GetActiveRange().IsEmpty;

        /// <summary>
        /// Gets a value indicating whether the selection is valid i.e. in an editor
        /// </summary>
        /// <returns>true if it is a valid selection in an editor</returns>
        public virtual bool IsValid
        {
            get { return ContentSelection.IsValid; }
        }

        /// <summary>
        /// Gets a value indicating whether the anchor point of the selection is above or below the end point
        /// </summary>
        /// <returns>True if the anchor should be above the end point (ie cursor above selection) </returns>
        /// <remarks>Anchor point of a selection is the row, column and text position of the start of the selection. The end is the row, column and text position of the end of the selection - this will be where the cursor appears when the selection is diplayed.</remarks>
        public virtual bool IsReversed
        {
            get { return ContentSelection.IsReversed; }
        }

        /// <summary>
        /// Gets start line/column/pos
        /// </summary>
        public ContentSelectionInfo From
        {
            get
            {
                // May return null when the row is unknown or not inside a segment.
                return CreateContentSelectionInfo(ContentSelection.FromRow, ContentSelection.From);
            }
        }

        /// <summary>
        /// Gets end line/column/pos
        /// </summary>
        public ContentSelectionInfo UpTo
        {
            get
            {
                // May return null when the row is unknown or not inside a segment.
                return CreateContentSelectionInfo(ContentSelection.UptoRow, ContentSelection.Upto);
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Collapse the selection to either its start or end
        /// </summary>
        /// <param name="toEnd">True to collapse to the end of the selection; false to collapse to the start.</param>
        /// <remarks>this collapses around the document model</remarks>
        public virtual void Collapse(bool toEnd = true)
        {
            // Nothing to collapse; Normalize and the collapse calls are skipped for an empty
            // selection.
            if (ContentSelection.IsEmpty)
            {
                return;
            }

            // Normalize first so that CollapseToUpto lands on the later end even when the
            // selection was made backwards.
            ContentSelection.Normalize();
            if (toEnd)
            {
                ContentSelection.CollapseToUpto();
            }
            else
            {
                ContentSelection.CollapseToFrom();
            }
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Document related to this content selection
        /// Only for internal identification purpose
        /// </summary>
        internal IFrameworkDocument Document { get; private set; }

        /// <summary>
        /// DocumentSelection that this AbstractContentSelection belongs to
        /// Only internal identifcation purpose
        /// </summary>
        internal DocumentSelection DocumentSelection { get; private set; }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Event handler for Ediotr framework's Selection changed
        /// To proprgate the Selection changed event to public "Changed" event
        /// </summary>
        void OnEditorSelectionChanged(object sender, EventArgs eventArgs)
        {
            var currentRange = GetActiveRange();
            // Only repeats of the same From and Upto are suppressed; an invalid current range
            // always passes through and raises Changed.
            if (_lastActiveRange != null &&
                currentRange != null &&
                currentRange.IsValid &&
                currentRange.From.Equals(_lastActiveRange.From) &&
                currentRange.Upto.Equals(_lastActiveRange.Upto))
            {
                return;
            }

            // Marks this selection as the owning DocumentSelection's current one before
            // subscribers run, so handlers see it as current.
            DocumentSelection.Current = this;
            _lastActiveRange = currentRange;
            Changed.Raise(this);
        }
        #endregion
            
        #region Private methods
        ContentSelectionInfo CreateContentSelectionInfo(IRowInfo rowInfo, Position position)
        {
            // Rows outside a segment, such as non-segment rows, have no segment id, so no info is
            // built for them.
            if (rowInfo == null || rowInfo.SegmentContainer == null)
            {
                return null;
            }

            return new ContentSelectionInfo(rowInfo, position);
        }

        /// <summary>
        /// Get active content range
        /// Implement in derived class
        /// Different strategies for ContentSelection and SnapshotContentSelection
        /// </summary>
        internal abstract ContentRange GetActiveRange();

        /// <summary>
        /// Maps to Editor Framework's ContentSelection (or SnapshotContentSelection, which is the same interface)
        /// To differentiate the access from Snapshot content selection vs. ActiveEditor content selection
        /// </summary>
        internal abstract IContentSelection ContentSelection { get; }
        #endregion
    }

}
