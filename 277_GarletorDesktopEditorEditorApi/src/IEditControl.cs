using System;
using System.Collections.Generic;

namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// A control that shows a document laid out in rows and lets the user select and edit it.
    /// </summary>
    public interface IEditControl : IControl, IDisposable
    {
        event EventHandler<VScrollEventArgs> VScroll;

        IContentSelection Selection { get; }

        /// <summary>
        /// The row that holds the caret; setting it moves the caret there.
        /// </summary>
        IRowInfo ActiveRow { get; set; }

        IList<IRowInfo> Rows { get; }

        ITagPainter TagPainter { get; set; }

        bool IsReadOnly { get; set; }

        /// <summary>
        /// While false, content changes are not laid out and drawn until it is set back.
        /// </summary>
        bool AutoUpdate { get; set; }

        int TopmostVisibleRowNumber { get; }

        int TopmostVisibleRowScrollOffset { get; }

        void Redraw();

        void Refresh();

        /// <summary>
        /// Lays out the rows again after the document content was replaced, then draws them.
        /// </summary>
        void RedrawAfterContentChange();

        bool IsWordStart(Position position);

        IRowInfo FindRow(Position position);

        /// <summary>
        /// The caret rectangle, in client coordinates, at the laid-out place nearest to the position.
        /// </summary>
        System.Drawing.Rectangle GetNearestLocation(Position position);

        void ScrollIntoView(IRowInfo row);

        void ScrollToRow(int rowNumber, int scrollOffset);

        void SelectRow(IRowInfo row);

        void ClearRowSelection(IRowInfo row);

        void ClearAllRowSelections();

        void SelectRowRange(IRowInfo from, IRowInfo upto);
    }
}
