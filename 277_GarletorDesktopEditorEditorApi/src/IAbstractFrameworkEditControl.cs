using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi.Implementation;
using System.Drawing;

namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// Edit control bound to a framework document, with display settings and selection-level copy
    /// and replace.
    /// </summary>
    public interface IAbstractFrameworkEditControl: IEditControl
    {
        #region Properties

        /// <summary>
        /// IDocument to display
        /// </summary>
        IAbstractFrameworkDocument Document { get;set; }

        /// <summary>
        /// Determines whether the SuppressFormatting setting in edit control display settings is on
        /// </summary>
        bool SuppressFormatting { get; set; }

        /// <summary>
        /// Determines whether the TagDisplayMode setting in edit control display settings is on
        /// </summary>
        TagDisplayMode TagDisplayMode { get; set; }

        /// <summary>
        /// Determines whether the Hidden tagging option is on
        /// </summary>
        bool HideHideableTags { get; set; }

        EditControlDisplaySettings EditControlDisplaySettings { get; }

        Font Font { get;set; }

        Func<IAbstractContentNode, string> ToolTipContentDelegate { get;set; }

        #endregion

        #region Public methods

        IDocumentFragment CopySelection();

        /// <summary>
        /// Same as CopySelection, but can extend the selection to a whole revision.
        /// </summary>
        IDocumentFragment CopySelectionInternal(bool extendToIncludeRevision);

        void ReplaceSelection(IDocumentFragment newContent);

        /// <summary>
        /// Row numbers refer to rows of the grid.
        /// </summary>
        void ShowRows(IList<int> rowNumbers);
        void HideRows(IList<int> rowNumbers);

        void RestoreGhostTagsInSelection();

        /// <summary>
        /// Determine what custom column the point is in
        /// </summary>
        ICustomColumn FindCustomColumnAtPoint(Point screenPoint);

        /// <summary>
        /// Tells whether the current command comes from an undo or a redo.
        /// </summary>
        bool IsUndoCommandSource();

        bool IsRedoCommandSource();

        #endregion
    }
}
