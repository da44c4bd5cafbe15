/*
 * Lays out, scrolls and paints the edit control's content as rows stacked top to bottom, with
 * custom columns on the left and right of the text. BuildRows makes one RowInfo and one RowLayout
 * for each pair of bounds that GetRowBounds yields. LayoutRows, or LayoutRowsOf after an edit,
 * wraps each layout into lines of runs using a Graphics made from a 1x1 bitmap. Each row takes the
 * height of its text or of its tallest column cell, and RepositionRows then stacks the rows and
 * updates the scroll bar. Hit testing, caret placement, column cell bounds and painting all place
 * a row by subtracting the shared scroll offset from its Top. InitializeLayout has to run before
 * any layout, because measuring needs its Graphics and text format; DisposeLayout releases those
 * and the cached fonts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Garletor.DesktopEditor.Control;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using TMFC;

/// <summary>
/// Rows, layout, scrolling and drawing.
/// </summary>
public abstract partial class AbstractFrameworkEditControl : RowLayout.IRunMeasurer
{
    /// <summary>
    /// Gap in pixels between the columns and the text. ContentWidth subtracts it twice (once per
    /// side) and ContentLeft adds it once.
    /// </summary>
    private const int ContentMargin = 4;

    /// <summary>
    /// _Layouts and _Rows are parallel lists: index i holds the same row in both, and BuildRows
    /// makes that index the row's RowNumber. LayoutOf, CellBounds, ScrollToRow and
    /// TopmostVisibleRowScrollOffset index _Layouts by row number on that basis.
    /// </summary>
    private readonly List<RowLayout> _Layouts = new List<RowLayout>();
    private readonly List<IRowInfo> _Rows = new List<IRowInfo>();
    private readonly List<ICustomColumn> _ColumnsLeft = new List<ICustomColumn>();
    private readonly List<ITextMark> _TextMarks = new List<ITextMark>();
    private readonly List<ICustomColumn> _ColumnsRight = new List<ICustomColumn>();
    /// <summary>
    /// Cache of fonts keyed by family, size and style, filled by FontOf. The control owns these
    /// fonts and DisposeLayout disposes them, so a style's Font must not be disposed by whoever
    /// uses it.
    /// </summary>
    private readonly Dictionary<string, Font> _Fonts = new Dictionary<string, Font>();
    private VScrollBar _ScrollBar;
    private Bitmap _MeasureBitmap;
    private Graphics _MeasureGraphics;
    private StringFormat _TextFormat;
    /// <summary>
    /// Pixels of content scrolled above the top of the view. SetScrollOffset keeps it between 0 and
    /// the content height minus the client height.
    /// </summary>
    private int _ScrollOffset;
    /// <summary>
    /// Sum of all row heights as of the last RepositionRows, counting hidden rows as zero.
    /// </summary>
    private int _ContentHeight;
    /// <summary>
    /// While true, ContentWidth reserves the system scroll bar width whether or not the bar is
    /// showing. The wrap width therefore stays the same when the bar appears or disappears.
    /// </summary>
    private bool _MayHaveVScrollBar = true;
    private bool _ShowRowBoundaries = true;
    private bool _ShowParagraphBoundaries = true;
    private bool _ShadeRows;
    private ILayoutSynchronizer _LayoutSynchronizer;
    private Regex _HighlightedText;
    private MarkupDisplayMode _MarkupDisplayMode = MarkupDisplayMode.ShowMarkup;
    private bool _ToolTipsHidden;

    private void InitializeLayout()
    {
        // A Graphics made from a tiny bitmap lets rows be measured and laid out outside of a paint
        // event.
        _MeasureBitmap = new Bitmap(1, 1);
        _MeasureGraphics = Graphics.FromImage(_MeasureBitmap);
        // GenericTypographic is a shared instance, so a clone is modified. MeasureTrailingSpaces
        // makes a word run's width include the spaces after it, and NoWrap keeps a single run from
        // being wrapped while it is measured.
        _TextFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
        _TextFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
        // Stays hidden until UpdateScrollBar finds the content taller than the view. Each arrow
        // click moves 16 pixels.
        _ScrollBar = new VScrollBar { Dock = DockStyle.Right, Visible = false, SmallChange = 16 };
        _ScrollBar.Scroll += ScrollBar_Scroll;
        Controls.Add(_ScrollBar);
    }

    private void DisposeLayout()
    {
        // Every cached font is disposed here, since FontOf hands out the same instances to many
        // text styles.
        foreach (Font font in _Fonts.Values)
        {
            font.Dispose();
        }
        _Fonts.Clear();
        _MeasureGraphics.Dispose();
        _MeasureBitmap.Dispose();
        _TextFormat.Dispose();
    }

    #region Rows

    public virtual IList<IRowInfo> Rows
    {
        get { return _Rows; }
    }

    /// <summary>
    /// The start and end of each row's content, in order. A segment document is one row.
    /// </summary>
    protected virtual IEnumerable<KeyValuePair<IAbstractContentNode, IAbstractContentNode>> GetRowBounds()
    {
        if (_Document != null && _Document.RootContainer != null)
        {
            yield return new KeyValuePair<IAbstractContentNode, IAbstractContentNode>(_Document.RootContainer.StartNode, _Document.RootContainer.EndNode);
        }
    }

    private void BuildRows()
    {
        // Remembers which row numbers were hidden so that a rebuild hides rows again by number.
        // Whatever row lands at a hidden number after the rebuild is hidden, and rows at new
        // numbers start out shown.
        Dictionary<int, bool> hidden = new Dictionary<int, bool>();
        foreach (RowLayout layout in _Layouts)
        {
            hidden[layout.Row.RowNumber] = layout.Row.Hidden;
        }
        if (_LayoutSynchronizer != null)
        {
            // The synchronizer is warned, and this control's old cells are unregistered, before
            // the layouts are cleared. The new cells are then registered one by one in the loop
            // below.
            _LayoutSynchronizer.NotifyStructureChanging((ISynchronizableLayout)this);
            _LayoutSynchronizer.UnregisterAll((ISynchronizableLayout)this);
        }
        _Layouts.Clear();
        _Rows.Clear();
        // The active row refers to a RowInfo that is about to be discarded, so it is dropped.
        _ActiveRow = null;
        int number = 0;
        foreach (KeyValuePair<IAbstractContentNode, IAbstractContentNode> bounds in GetRowBounds())
        {
            RowInfo row = new RowInfo(this, bounds.Key, bounds.Value, number);
            row.FundamentalBackColor = _EditControlDisplaySettings.DocumentBackgroundColor;
            bool wasHidden;
            row.Hidden = hidden.TryGetValue(number, out wasHidden) && wasHidden;
            RowLayout layout = new RowLayout(row);
            layout.RightToLeft = IsRightToLeft(row);
            _Layouts.Add(layout);
            _Rows.Add(row);
            if (_LayoutSynchronizer != null)
            {
                _LayoutSynchronizer.RegisterCell(layout.Cell, (ISynchronizableLayout)this);
            }
            number++;
        }
        // Every column, left columns first, is prepared and then given every new row, so each
        // column knows every row before the first layout.
        foreach (ICustomColumn column in Columns())
        {
            column.PrepareRegisterRows();
            foreach (IRowInfo row in _Rows)
            {
                column.RegisterRow(row);
            }
        }
    }

    private bool IsRightToLeft(IRowInfo row)
    {
        // A row with no paragraph container, or no paragraph, counts as left-to-right.
        IParagraphUnitContainerNode paragraph = row.ParagraphContainer;
        return paragraph != null && paragraph.Paragraph != null && paragraph.Paragraph.TextDirection == Garletor.FileTypeSupport.Framework.Direction.RightToLeft;
    }

    /// <summary>
    /// True when an edit changed what the rows are made of: a segment, paragraph or file came or went, or a row's
    /// bounds are no longer in the document.
    /// </summary>
    private bool RowsNoLongerMatch(List<IAbstractEditOperation> operations)
    {
        foreach (IAbstractEditOperation operation in operations)
        {
            // Only inserted or deleted segment, paragraph or file containers change which rows
            // exist. Text changes and other operations are not checked in this first pass.
            INode node = operation is IInsertNodeOperation ? ((IInsertNodeOperation)operation).Node
                : operation is IDeleteNodeOperation ? ((IDeleteNodeOperation)operation).Node : null;
            if (node is ISegmentContainerNode || node is IParagraphUnitContainerNode || node is IFileContainerNode)
            {
                return true;
            }
        }
        // Even when no structural node was touched, a row whose start node has lost its parent, or
        // sits under another root, points at content that is no longer in the document.
        foreach (RowLayout layout in _Layouts)
        {
            IAbstractContentNode start = layout.Row.StartsAfter;
            if (start == null || start.Parent == null || start.Root != (_Document == null ? null : _Document.RootContainer))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Lays out again the rows an edit's operations changed, and puts the rows in place.
    /// </summary>
    private void LayoutRowsOf(List<IAbstractEditOperation> operations)
    {
        // While automatic updating is off, the work is only marked as pending and done later, so
        // nothing is measured here.
        if (!_AutoUpdate)
        {
            _LayoutPending = true;
            return;
        }
        // A set, so a row touched by several operations is built only once.
        HashSet<RowLayout> changed = new HashSet<RowLayout>();
        foreach (IAbstractEditOperation operation in operations)
        {
            // A deletion is located through the parent it was taken from. Any other kind of
            // operation gives no node.
            IAbstractNode node = operation is IChangeTextOperation ? ((IChangeTextOperation)operation).Node
                : operation is IInsertNodeOperation ? ((IInsertNodeOperation)operation).Node
                : operation is IDeleteNodeOperation ? ((IDeleteNodeOperation)operation).Parent
                : operation is IChangeGhostStatusOperation ? ((IChangeGhostStatusOperation)operation).Node : null;
            // One unknown operation, or one node outside every row, makes the whole control lay
            // out again through LayoutRows. That path also sends NotifyLayoutCompleted, which this
            // per-row path does not.
            RowLayout layout = node == null ? null : LayoutContaining(node);
            if (layout == null)
            {
                LayoutRows();
                return;
            }
            changed.Add(layout);
        }
        foreach (RowLayout layout in changed)
        {
            BuildLayout(layout);
            if (_LayoutSynchronizer != null)
            {
                _LayoutSynchronizer.CellHeightChanged(layout.Cell, layout.Cell.ContentHeight, (ISynchronizableLayout)this);
            }
        }
        // A row whose height changed moves every row below it, so the rows are always put in place
        // again.
        RepositionRows();
    }

    /// <summary>
    /// The row whose bounds' container holds the node.
    /// </summary>
    private RowLayout LayoutContaining(IAbstractNode node)
    {
        // Rows are tried in order, and for each the node's ancestors are climbed until one equals
        // the parent of the row's start node. The first row to match wins, and the cost is rows
        // times depth.
        foreach (RowLayout layout in _Layouts)
        {
            IAbstractContainerNode rowContainer = layout.Row.StartsAfter == null ? null : layout.Row.StartsAfter.Parent;
            for (IAbstractNode current = node; current != null; current = current.Parent)
            {
                if (current == rowContainer)
                {
                    return layout;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Lays every row out again and positions the rows one below another.
    /// </summary>
    protected void LayoutRows()
    {
        // Returns when called before InitializeLayout has made the measuring Graphics.
        if (_Layouts == null || _MeasureGraphics == null)
        {
            return;
        }
        if (!_AutoUpdate)
        {
            _LayoutPending = true;
            return;
        }
        foreach (RowLayout layout in _Layouts)
        {
            BuildLayout(layout);
        }
        // All cell heights reach the synchronizer before RepositionRows asks it for row heights,
        // so each row is levelled against final values.
        if (_LayoutSynchronizer != null)
        {
            foreach (RowLayout layout in _Layouts)
            {
                _LayoutSynchronizer.CellHeightChanged(layout.Cell, layout.Cell.ContentHeight, (ISynchronizableLayout)this);
            }
        }
        RepositionRows();
        if (_LayoutSynchronizer != null)
        {
            _LayoutSynchronizer.NotifyLayoutCompleted((ISynchronizableLayout)this);
        }
    }

    /// <summary>
    /// Lays one row out and takes the height of its content and its column cells.
    /// </summary>
    private void BuildLayout(RowLayout layout)
    {
        layout.RightToLeft = IsRightToLeft(layout.Row);
        // Wraps the row at ContentWidth. The control serves as the measurer that turns nodes into
        // runs and gives their widths.
        layout.Build(_MeasureGraphics, ContentWidth, this);
        int height = layout.ContentHeight;
        // The cell is as tall as its text or as its tallest column cell. For example, text 18
        // pixels high and a column needing 32 give 32.
        foreach (ICustomColumn column in Columns())
        {
            height = Math.Max(height, column.CalculateCellContentHeight(_MeasureGraphics, layout.Row));
        }
        layout.Cell.ContentHeight = height;
    }

    /// <summary>
    /// Puts the rows one below another with their heights (kept level with a synchronised control's rows),
    /// then updates the scroll bar and draws.
    /// </summary>
    protected void RepositionRows()
    {
        int top = 0;
        // The row width stops at a visible scroll bar.
        int width = ClientSize.Width - (_ScrollBar.Visible ? _ScrollBar.Width : 0);
        foreach (RowLayout layout in _Layouts)
        {
            int height = layout.Cell.ContentHeight;
            if (_LayoutSynchronizer != null)
            {
                // With a synchronizer, a row is as tall as the larger of its own height and its
                // partner's, so rows in both controls line up.
                height = Math.Max(height, _LayoutSynchronizer.GetRowHeight(layout.Cell, (ISynchronizableLayout)this));
            }
            if (layout.Row.Hidden)
            {
                // A hidden row keeps its place in the list but gets zero height, so its Top equals
                // the Top of the next row.
                height = 0;
            }
            layout.Top = top;
            layout.Height = height;
            layout.Cell.SynchronizerRowHeight = height;
            // Row.Bounds is in client coordinates. A row with Top 300 and a scroll offset of 120
            // gets y 180.
            layout.Row.Bounds = new Rectangle(0, top - _ScrollOffset, width, height);
            top += height;
        }
        int previousHeight = _ContentHeight;
        _ContentHeight = top;
        UpdateScrollBar();
        Invalidate();
        if (previousHeight != top)
        {
            // Raised only when the total height actually changed.
            ContentHeightChanged?.Invoke(this, new ContentHeightChangedEventArgs(previousHeight, top));
        }
    }

    /// <summary>
    /// Raised when the rows' content grows or shrinks in height.
    /// </summary>
    public event EventHandler<ContentHeightChangedEventArgs> ContentHeightChanged;

    /// <summary>
    /// The height of all rows' content, however much of it the control shows.
    /// </summary>
    public virtual long ContentHeight
    {
        get { return _ContentHeight; }
    }

    private int ContentWidth
    {
        get
        {
            // Example: client width 600, left columns 80, right columns 40, margins 2×4 and a
            // reserved 17-pixel bar leave 455. A width of 40 or less gives a fixed 400, so a tiny
            // or not-yet-sized control still wraps somewhere.
            int width = ClientSize.Width - ColumnsWidth(_ColumnsLeft) - ColumnsWidth(_ColumnsRight) - 2 * ContentMargin
                        - (_MayHaveVScrollBar ? SystemInformation.VerticalScrollBarWidth : 0);
            return width > 40 ? width : 400;
        }
    }

    private static int ColumnsWidth(List<ICustomColumn> columns)
    {
        int width = 0;
        foreach (ICustomColumn column in columns)
        {
            width += column.Width;
        }
        return width;
    }

    private IEnumerable<ICustomColumn> Columns()
    {
        // Left columns come first and then right columns; registration, height taking and
        // BeginDraw all use this order.
        foreach (ICustomColumn column in _ColumnsLeft)
        {
            yield return column;
        }
        foreach (ICustomColumn column in _ColumnsRight)
        {
            yield return column;
        }
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        // The wrap width follows the client width, so every row is laid out again.
        LayoutRows();
    }

    internal ILayoutSynchronizer LayoutSynchronizer
    {
        get { return _LayoutSynchronizer; }
        set { _LayoutSynchronizer = value; }
    }

    internal bool MayHaveScrollBar
    {
        get { return _MayHaveVScrollBar; }
        set
        {
            // Only the bar's visibility changes here. The wrap width from ContentWidth takes the
            // new setting at the next LayoutRows.
            _MayHaveVScrollBar = value;
            UpdateScrollBar();
        }
    }

    internal bool RowBoundariesShown
    {
        get { return _ShowRowBoundaries; }
        set
        {
            _ShowRowBoundaries = value;
            Invalidate();
        }
    }

    internal bool ParagraphBoundariesShown
    {
        get { return _ShowParagraphBoundaries; }
        set
        {
            _ShowParagraphBoundaries = value;
            Invalidate();
        }
    }

    internal bool RowsShaded
    {
        get { return _ShadeRows; }
        set
        {
            _ShadeRows = value;
            Invalidate();
        }
    }

    /// <summary>
    /// How tracked changes are shown: with their markup, as if accepted (deleted text not shown), or as before
    /// them (inserted text not shown).
    /// </summary>
    internal MarkupDisplayMode MarkupDisplayMode
    {
        get { return _MarkupDisplayMode; }
        set
        {
            _MarkupDisplayMode = value;
            // The mode decides which revision text AddTextRuns hides and whether FormattingOf
            // formats revisions at all, so the rows are laid out again rather than just redrawn.
            LayoutRows();
        }
    }

    internal bool ToolTipsHidden
    {
        get { return _ToolTipsHidden; }
        // Only stored here.
        set { _ToolTipsHidden = value; }
    }

    internal Regex HighlightedText
    {
        get { return _HighlightedText; }
        set
        {
            // The highlight affects only painting in DrawText, not layout, so a redraw is enough.
            _HighlightedText = value;
            Invalidate();
        }
    }

    #endregion

    #region Columns

    public virtual ICustomColumn[] ColumnsLeft
    {
        // A copy, so callers cannot change the column list.
        get { return _ColumnsLeft.ToArray(); }
    }

    public virtual ICustomColumn[] ColumnsRight
    {
        get { return _ColumnsRight.ToArray(); }
    }

    /// <summary>
    /// Adds a column beside the content, at its optimal width.
    /// </summary>
    public virtual void AddColumn(ICustomColumn column, CustomColumnLocation location)
    {
        column.EditControl = this;
        if (column.Width <= 0)
        {
            // A width of zero or less is replaced by the column's optimal width, measured with the
            // layout Graphics, so InitializeLayout must already have run.
            column.Width = column.GetOptimalWidth(_MeasureGraphics);
        }
        // The column asks for a cell's bounds through CellBounds each time, so the answer follows
        // the current scroll offset and row heights.
        column.SetRowSizeAccessor((col, rowNumber) => CellBounds(col, rowNumber));
        if (location == CustomColumnLocation.LeftOfContent)
        {
            _ColumnsLeft.Add(column);
        }
        else
        {
            _ColumnsRight.Add(column);
        }
        // The column learns about the rows that already exist here; rows built later reach it
        // through BuildRows.
        column.PrepareRegisterRows();
        foreach (IRowInfo row in _Rows)
        {
            column.RegisterRow(row);
        }
        LayoutRows();
    }

    /// <summary>
    /// The column at a point on the screen, or null over the content.
    /// </summary>
    public virtual ICustomColumn FindCustomColumnAtPoint(Point screenPoint)
    {
        Point point = PointToClient(screenPoint);
        ICustomColumn column;
        Rectangle bounds;
        return ColumnAt(point.X, out column, out bounds) ? column : null;
    }

    private bool ColumnAt(int x, out ICustomColumn found, out Rectangle bounds)
    {
        // Left columns are placed from x 0 to the right. Right columns are placed from the view's
        // right edge (left of a visible bar) toward the left, last in the list outermost. For
        // example, with view width 500 and right widths [30, 50], column 1 spans 450–500 and
        // column 0 spans 420–450. The returned bounds have zero height, since only x is used.
        int left = 0;
        foreach (ICustomColumn column in _ColumnsLeft)
        {
            if (x >= left && x < left + column.Width)
            {
                found = column;
                bounds = new Rectangle(left, 0, column.Width, 0);
                return true;
            }
            left += column.Width;
        }
        int right = ClientSize.Width - (_ScrollBar.Visible ? _ScrollBar.Width : 0);
        for (int i = _ColumnsRight.Count - 1; i >= 0; i--)
        {
            ICustomColumn column = _ColumnsRight[i];
            right -= column.Width;
            if (x >= right && x < right + column.Width)
            {
                found = column;
                bounds = new Rectangle(right, 0, column.Width, 0);
                return true;
            }
        }
        found = null;
        bounds = Rectangle.Empty;
        return false;
    }

    /// <summary>
    /// Uses the same x arrangement as ColumnAt, with y taken from the row's Top minus the scroll
    /// offset. A row number out of range, or a column in neither list, gives Rectangle.Empty.
    /// </summary>
    private Rectangle CellBounds(ICustomColumn column, int rowNumber)
    {
        if (rowNumber < 0 || rowNumber >= _Layouts.Count)
        {
            return Rectangle.Empty;
        }
        RowLayout layout = _Layouts[rowNumber];
        int left = 0;
        foreach (ICustomColumn leftColumn in _ColumnsLeft)
        {
            if (leftColumn == column)
            {
                return new Rectangle(left, layout.Top - _ScrollOffset, column.Width, layout.Height);
            }
            left += leftColumn.Width;
        }
        int right = ClientSize.Width - (_ScrollBar.Visible ? _ScrollBar.Width : 0);
        for (int i = _ColumnsRight.Count - 1; i >= 0; i--)
        {
            right -= _ColumnsRight[i].Width;
            if (_ColumnsRight[i] == column)
            {
                return new Rectangle(right, layout.Top - _ScrollOffset, column.Width, layout.Height);
            }
        }
        return Rectangle.Empty;
    }

    #endregion

    #region Runs: text styles and tag markers

    /// <summary>
    /// A text node becomes word runs, and a shown start, end or placeholder tag becomes one marker
    /// run. A tag that is hidden, or any tag when there is no tag painter, becomes a Hidden run
    /// with no width or text, as does any other node.
    /// </summary>
    void RowLayout.IRunMeasurer.AddRuns(Graphics g, IAbstractContentNode node, List<RowLayout.Run> runs)
    {
        ITextNode text = node as ITextNode;
        if (text != null)
        {
            AddTextRuns(g, text, runs);
            return;
        }
        ITagPainter painter = _TagPainter;
        IStartEndNode startEnd = node as IStartEndNode;
        ITagPairContainerNode tagPair = startEnd == null ? null : startEnd.Parent as ITagPairContainerNode;
        if (tagPair != null && painter != null && !IsHiddenTag(startEnd.IsStart ? tagPair.TagPair.StartTagProperties : tagPair.TagPair.EndTagProperties))
        {
            string display = painter.GetDisplayableTagText(TagText(startEnd.IsStart ? tagPair.TagPair.StartTagProperties : tagPair.TagPair.EndTagProperties));
            // Ascent and descent start from the control font, and the painter may change them by
            // ref. Descent is then raised so the run covers the marker's full height. Ascent 12,
            // descent 4 and a marker 20 pixels high give descent 8.
            int ascent = BaseAscent(g);
            int descent = BaseDescent(g);
            Size size = painter.GetStartEndTagSize(g, startEnd, display, ref ascent, ref descent);
            runs.Add(new RowLayout.Run { Kind = RowLayout.RunKind.StartEndTag, Node = node, DisplayText = display, Width = size.Width, Ascent = ascent, Descent = Math.Max(descent, size.Height - ascent) });
            return;
        }
        IPlaceholderTagNode placeholder = node as IPlaceholderTagNode;
        if (placeholder != null && painter != null && !IsHiddenTag(placeholder.PlaceholderTag.Properties))
        {
            string display = painter.GetDisplayableTagText(TagText(placeholder.PlaceholderTag.Properties));
            int ascent = BaseAscent(g);
            int descent = BaseDescent(g);
            Size size = painter.GetPlaceholderTagSize(g, placeholder, display, ref ascent, ref descent);
            runs.Add(new RowLayout.Run { Kind = RowLayout.RunKind.PlaceholderTag, Node = node, DisplayText = display, Width = size.Width, Ascent = ascent, Descent = Math.Max(descent, size.Height - ascent) });
            return;
        }
        runs.Add(new RowLayout.Run { Kind = RowLayout.RunKind.Hidden, Node = node });
    }

    private bool IsHiddenTag(IAbstractTagProperties properties)
    {
        // Tags are hidden only while hideable tags are set to be hidden and the tag's properties
        // allow it.
        return _HideHideableTags && properties != null && properties.CanHide;
    }

    /// <summary>
    /// The text a tag marker shows, by the tag display mode.
    /// </summary>
    private string TagText(IAbstractTagProperties properties)
    {
        if (properties == null)
        {
            return string.Empty;
        }
        switch (_TagDisplayMode)
        {
            case TagDisplayMode.NoText:
                return string.Empty;
            case TagDisplayMode.TagId:
                return properties.TagId.Id ?? string.Empty;
            case TagDisplayMode.TagContent:
                return properties.TagContent ?? string.Empty;
            default:
                // In any other mode the display text is used, then the tag content, then an empty
                // string.
                return properties.DisplayText ?? properties.TagContent ?? string.Empty;
        }
    }

    /// <summary>
    /// Cuts a text node's text into words with the spaces after them, a line break ending its word, so that lines
    /// break between words.
    /// </summary>
    private void AddTextRuns(Graphics g, ITextNode text, List<RowLayout.Run> runs)
    {
        string content = text.Text.Properties.Text ?? string.Empty;
        // Deleted text is left out when no markup is shown, and inserted text is left out when the
        // original is shown. Either way the whole node becomes one Hidden run.
        if ((_MarkupDisplayMode == MarkupDisplayMode.NoMarkup && AbstractFrameworkDocument.IsInRevision(text, RevisionType.Delete))
            || (_MarkupDisplayMode == MarkupDisplayMode.ShowOriginal && AbstractFrameworkDocument.IsInRevision(text, RevisionType.Insert)))
        {
            runs.Add(new RowLayout.Run { Kind = RowLayout.RunKind.Hidden, Node = text });
            return;
        }
        RowLayout.TextStyle style = StyleFor(text);
        // Ascent and descent come from the styled font and are shared by every run of the node.
        int ascent = Ascent(g, style.Font);
        int descent = Descent(g, style.Font);
        int start = 0;
        // Each run is a stretch of non-space characters, then the spaces after it, then one line
        // break if one follows. For example, "ab  cd\nef" gives "ab  ", "cd\n" and "ef", and text
        // starting with a space gives that space as a run of its own.
        while (start < content.Length)
        {
            int end = start;
            while (end < content.Length && !char.IsWhiteSpace(content[end]))
            {
                end++;
            }
            while (end < content.Length && char.IsWhiteSpace(content[end]) && content[end] != '\n')
            {
                end++;
            }
            if (end < content.Length && content[end] == '\n')
            {
                end++;
            }
            if (end == start)
            {
                end++;
            }
            string piece = content.Substring(start, end - start);
            // The width leaves out a trailing line break, so a break adds no width, but it counts
            // trailing spaces.
            runs.Add(new RowLayout.Run
            {
                Kind = RowLayout.RunKind.Text,
                Node = text,
                Start = start,
                Text = piece,
                Style = style,
                Width = ((RowLayout.IRunMeasurer)this).MeasureText(g, piece.TrimEnd('\n'), style.Font),
                Ascent = ascent,
                Descent = descent
            });
            start = end;
        }
    }

    int RowLayout.IRunMeasurer.MeasureText(Graphics g, string text, Font font)
    {
        if (string.IsNullOrEmpty(text))
        {
            return 0;
        }
        // Rounded up to whole pixels, with an empty string taken as 0 without measuring. The same
        // format is used for drawing, so drawn text matches these widths.
        return (int)Math.Ceiling(g.MeasureString(text, font, PointF.Empty, _TextFormat).Width);
    }

    int RowLayout.IRunMeasurer.EmptyLineHeight(Graphics g)
    {
        // An empty line is as tall as the control font's line.
        return BaseAscent(g) + BaseDescent(g);
    }

    private int BaseAscent(Graphics g)
    {
        return Ascent(g, Font);
    }

    private int BaseDescent(Graphics g)
    {
        return Descent(g, Font);
    }

    private static int Ascent(Graphics g, Font font)
    {
        FontFamily family = font.FontFamily;
        // The line height is split in the family's ratio of cell ascent to line spacing and
        // rounded up. A height of 15 with cell ascent 1600 and line spacing 2000 gives 12.
        return (int)Math.Ceiling(font.GetHeight(g) * family.GetCellAscent(font.Style) / family.GetLineSpacing(font.Style));
    }

    private static int Descent(Graphics g, Font font)
    {
        // The descent is what remains of the rounded-up height, so ascent plus descent equals the
        // line height. Height 15 and ascent 12 give 3.
        return (int)Math.Ceiling(font.GetHeight(g)) - Ascent(g, font);
    }

    /// <summary>
    /// The font and colours of a text node: the control's font and the document text colour, with the
    /// formatting of the tags around it and of the revisions, comments and locked content it is in applied in
    /// order from the outermost (through FormattingConverter, onto the font properties the engine draws with).
    /// Text keeps the control's font size unless font sizes adapt; then it takes its formatting's size (the
    /// control's where it has none), kept between the font size settings' minimum and maximum.
    /// </summary>
    private unsafe RowLayout.TextStyle StyleFor(ITextNode text)
    {
        // The base font is already kept within the minimum and maximum sizes when font sizes
        // adapt.
        Font baseFont = AdaptedFont(Font);
        RowLayout.TextStyle style = new RowLayout.TextStyle { Font = baseFont, ForeColor = _EditControlDisplaySettings.DocumentTextColor, BackColor = Color.Empty };
        if (_SuppressFormatting)
        {
            return style;
        }
        List<IFormattingGroup> groups = new List<IFormattingGroup>();
        // Climbing from the text to the root and inserting each group at the front puts the
        // outermost container first. Inner formatting is therefore applied last and wins, so a tag
        // pair's colour inside a revision overrides the revision's.
        for (IAbstractContainerNode parent = text.Parent; parent != null; parent = parent.Parent)
        {
            IFormattingGroup group = FormattingOf(parent);
            if (group != null)
            {
                groups.Insert(0, group);
            }
        }
        if (groups.Count == 0)
        {
            return style;
        }
        // The properties start from the base font and text colour, so the converters only change
        // what the formatting items set.
        CT_FontProperties properties = new CT_FontProperties();
        properties.b_Bold = baseFont.Bold;
        properties.b_Italics = baseFont.Italic;
        properties.b_Underline = baseFont.Underline;
        properties.b_Strikethrough = baseFont.Strikeout;
        properties.n_FontSize = (uint)Math.Round(baseFont.SizeInPoints);
        properties.n_ForeColor = ColorConvertor.Convert(style.ForeColor);
        // uint.MaxValue means no background colour. Among the groups that set one, the last
        // (innermost) wins.
        uint background = uint.MaxValue;
        foreach (IFormattingGroup group in groups)
        {
            // The converter writes through a pointer to the local properties struct, which is why
            // this method is unsafe. Its background colour is read after each group.
            Garletor.FormattingConverter converter = new Garletor.FormattingConverter(&properties);
            foreach (IFormattingItem item in group.Values)
            {
                item.AcceptVisitor(converter);
            }
            if (converter.n_GetBackgroundColor() != uint.MaxValue)
            {
                background = converter.n_GetBackgroundColor();
            }
        }
        FontStyle fontStyle = FontStyle.Regular;
        if (properties.b_Bold)
        {
            fontStyle |= FontStyle.Bold;
        }
        if (properties.b_Italics)
        {
            fontStyle |= FontStyle.Italic;
        }
        if (properties.b_Underline)
        {
            fontStyle |= FontStyle.Underline;
        }
        if (properties.b_Strikethrough)
        {
            fontStyle |= FontStyle.Strikeout;
        }
        // The size stays the control font's size unless font sizes adapt and the formatting gives
        // a size above zero.
        float size = baseFont.Size;
        if (_EditControlFontSizeSettings.AdaptFontSizes && properties.n_FontSize > 0)
        {
            size = AdaptedSize(properties.n_FontSize);
        }
        if (properties.b_Superscript != 0 || properties.b_Subscript != 0)
        {
            // Superscript and subscript shrink the size to two thirds, so 12 becomes 8.
            size = size * 2 / 3;
        }
        string face = new string(properties.sz_FaceName);
        // An empty face name falls back to the base font's family.
        style.Font = FontOf(string.IsNullOrEmpty(face) ? baseFont.FontFamily.Name : face, size, fontStyle, baseFont);
        style.ForeColor = ColorConvertor.Convert(properties.n_ForeColor);
        // Color.Empty means no background, and DrawText then fills nothing behind the run.
        style.BackColor = background == uint.MaxValue ? Color.Empty : ColorConvertor.Convert(background);
        return style;
    }

    /// <summary>
    /// The font in a size kept between the font size settings' minimum and maximum while font sizes adapt.
    /// </summary>
    private Font AdaptedFont(Font font)
    {
        if (!_EditControlFontSizeSettings.AdaptFontSizes)
        {
            return font;
        }
        float size = AdaptedSize(font.Size);
        // A new font is looked up only when clamping changed the size.
        return size == font.Size ? font : FontOf(font.FontFamily.Name, size, font.Style, font);
    }

    /// <summary>
    /// The size kept between the font size settings' minimum and maximum.
    /// </summary>
    private float AdaptedSize(float size)
    {
        // With a minimum of 8 and a maximum of 16, 20 becomes 16, 6 becomes 8 and 11 stays 11.
        return Math.Max(_EditControlFontSizeSettings.MinFontSize, Math.Min(_EditControlFontSizeSettings.MaxFontSize, size));
    }

    /// <summary>
    /// The formatting a container gives the text in it: a tag pair its start tag's formatting; a revision,
    /// comment or locked content the display settings' formatting for it.
    /// </summary>
    private IFormattingGroup FormattingOf(IAbstractContainerNode container)
    {
        ITagPairContainerNode tagPair = container as ITagPairContainerNode;
        if (tagPair != null)
        {
            return tagPair.TagPair.StartTagProperties == null ? null : tagPair.TagPair.StartTagProperties.Formatting;
        }
        IRevisionMarkerContainerNode revision = container as IRevisionMarkerContainerNode;
        if (revision != null)
        {
            // Revisions are formatted only while tracked changes are shown and the markup mode
            // shows markup.
            if (!_EditControlDisplaySettings.ShowTrackedChanges || _MarkupDisplayMode != MarkupDisplayMode.ShowMarkup)
            {
                return null;
            }
            switch (revision.RevisionMarker.Properties.RevisionType)
            {
                case RevisionType.Insert:
                    return _EditControlDisplaySettings.InsertedRevisionFormatting;
                case RevisionType.Delete:
                    return _EditControlDisplaySettings.RemovedRevisionFormatting;
                case RevisionType.FeedbackAdded:
                    return _EditControlDisplaySettings.AddedTQAFormatting;
                case RevisionType.FeedbackDeleted:
                    return _EditControlDisplaySettings.DeletedTQAFormatting;
                case RevisionType.FeedbackComment:
                    return _EditControlDisplaySettings.CommentTQAFormatting;
            }
            return null;
        }
        ICommentContainerNode comment = container as ICommentContainerNode;
        if (comment != null)
        {
            // The most severe of the marker's comments decides, compared by the Severity values'
            // order. Comments of Low and High give the error formatting, and anything below Medium
            // gives the information formatting.
            Severity severity = Severity.Undefined;
            if (comment.CommentMarker.Comments != null)
            {
                foreach (IComment item in comment.CommentMarker.Comments.Comments)
                {
                    if (item.Severity > severity)
                    {
                        severity = item.Severity;
                    }
                }
            }
            switch (severity)
            {
                case Severity.High:
                    return _EditControlDisplaySettings.ErrorCommentFormatting;
                case Severity.Medium:
                    return _EditControlDisplaySettings.WarningCommentFormatting;
                default:
                    return _EditControlDisplaySettings.InformationCommentFormatting;
            }
        }
        if (container is ILockedContentContainerNode)
        {
            return _EditControlDisplaySettings.LockedContentFormatting;
        }
        return null;
    }

    private Font FontOf(string family, float size, FontStyle style, Font fallback)
    {
        // The key joins family, size and style number; bold 10-point text in a family gives
        // "family|10|1".
        string key = family + "|" + size + "|" + (int)style;
        Font font;
        if (_Fonts.TryGetValue(key, out font))
        {
            return font;
        }
        try
        {
            font = new Font(family, size, style, fallback.Unit);
        }
        catch (ArgumentException)
        {
            // When building by family name throws ArgumentException, the fallback font's family is
            // used. The result is cached under the requested key, so the failing name is not tried
            // again.
            font = new Font(fallback.FontFamily, size, style, fallback.Unit);
        }
        _Fonts[key] = font;
        return font;
    }

    #endregion

    #region Finding rows and places

    internal RowLayout LayoutOf(IRowInfo row)
    {
        // The row number is used as an index and the stored row must be the same object. A RowInfo
        // kept from before a rebuild therefore gives null.
        return row != null && row.RowNumber >= 0 && row.RowNumber < _Layouts.Count && _Layouts[row.RowNumber].Row == row ? _Layouts[row.RowNumber] : null;
    }

    internal IList<RowLayout> Layouts
    {
        get { return _Layouts; }
    }

    /// <summary>
    /// The row whose content holds the position (its end included), or null.
    /// </summary>
    public virtual IRowInfo FindRow(Position position)
    {
        if (position == null || position.Node == null)
        {
            return null;
        }
        // First asks each layout whether it has a caret stop for the position. Only then, and only
        // for a valid position, compares document order: strictly after the row's start node and
        // not after its end node.
        foreach (RowLayout layout in _Layouts)
        {
            if (layout.IndexOf(position) >= 0)
            {
                return layout.Row;
            }
        }
        if (!position.IsValid)
        {
            return null;
        }
        foreach (RowLayout layout in _Layouts)
        {
            IRowInfo row = layout.Row;
            if (row.StartsAfter != null && row.EndsBefore != null
                && new Position(row.StartsAfter).IsBefore(position) && !position.IsAfter(new Position(row.EndsBefore)))
            {
                return row;
            }
        }
        return null;
    }

    /// <summary>
    /// The caret's rectangle at the position, in client coordinates; the nearest laid-out place when the position
    /// itself is not laid out.
    /// </summary>
    public virtual Rectangle GetNearestLocation(Position position)
    {
        RowLayout layout = LayoutOf(FindRow(position));
        if (layout == null)
        {
            return Rectangle.Empty;
        }
        int index = layout.IndexOf(position);
        // When the position has no stop of its own, the row's first stop stands in for it.
        RowLayout.CaretStop stop = layout.Stops[index >= 0 ? index : 0];
        RowLayout.Line line = layout.Lines[stop.Line];
        // The caret is 1 pixel wide. Its x is the content's left edge plus the stop's x (mirrored
        // for right-to-left rows), and it spans the line's top and height shifted by the scroll
        // offset.
        return new Rectangle(ContentLeft + StopX(layout, stop), layout.Top - _ScrollOffset + line.Top, 1, line.Height);
    }

    private int ContentLeft
    {
        get { return ColumnsWidth(_ColumnsLeft) + ContentMargin; }
    }

    /// <summary>
    /// A stop's x in the content; a right-to-left row's lines are laid out from the right.
    /// </summary>
    private int StopX(RowLayout layout, RowLayout.CaretStop stop)
    {
        // Content width 400 and stop X 30 give 370.
        return layout.RightToLeft ? ContentWidth - stop.X : stop.X;
    }

    private int RunX(RowLayout layout, RowLayout.Run run)
    {
        // The run's width is also subtracted so the result is its left edge. Run X 30 and width 50
        // in a 400-pixel content give 320.
        return layout.RightToLeft ? ContentWidth - run.X - run.Width : run.X;
    }

    /// <summary>
    /// The position nearest a point in client coordinates.
    /// </summary>
    internal Position HitTest(Point point)
    {
        if (_Layouts.Count == 0)
        {
            return null;
        }
        // Turns the point's y into content coordinates. Hidden rows are skipped. The first row
        // whose bottom lies below y is taken, and a point below all rows lands in the last shown
        // row.
        int y = point.Y + _ScrollOffset;
        RowLayout hit = null;
        foreach (RowLayout layout in _Layouts)
        {
            if (layout.Row.Hidden)
            {
                continue;
            }
            hit = layout;
            if (y < layout.Top + layout.Height)
            {
                break;
            }
        }
        if (hit == null)
        {
            return null;
        }
        int lineIndex = hit.LineAt(y - hit.Top);
        int x = point.X - ContentLeft;
        if (hit.RightToLeft)
        {
            // Right-to-left lines are measured from the right, so x is mirrored before looking for
            // the nearest stop.
            x = ContentWidth - x;
        }
        int stop = hit.NearestStop(lineIndex, x);
        // When the line has no nearest stop, no position is returned.
        return stop >= 0 ? hit.Stops[stop].Position : null;
    }

    #endregion

    #region Scrolling

    public virtual int TopmostVisibleRowNumber
    {
        get
        {
            // The first row of nonzero height whose bottom lies below the scroll offset. When
            // there is none, it returns the last row number, or 0 when there are no rows.
            foreach (RowLayout layout in _Layouts)
            {
                if (layout.Top + layout.Height > _ScrollOffset && layout.Height > 0)
                {
                    return layout.Row.RowNumber;
                }
            }
            return _Layouts.Count > 0 ? _Layouts.Count - 1 : 0;
        }
    }

    public virtual int TopmostVisibleRowScrollOffset
    {
        get
        {
            int number = TopmostVisibleRowNumber;
            // How far the view's top lies inside that row. A scroll offset of 500 with the row's
            // Top at 450 gives 50, and ScrollToRow(n, 50) returns the view to 500.
            return number < _Layouts.Count ? _ScrollOffset - _Layouts[number].Top : 0;
        }
    }

    /// <summary>
    /// Scrolls so that the row's top is scrollOffset pixels above the top of the view.
    /// </summary>
    public virtual void ScrollToRow(int rowNumber, int scrollOffset)
    {
        if (rowNumber < 0 || rowNumber >= _Layouts.Count)
        {
            return;
        }
        SetScrollOffset(_Layouts[rowNumber].Top + scrollOffset);
    }

    public virtual void ScrollIntoView(IRowInfo row)
    {
        RowLayout layout = LayoutOf(row);
        if (layout == null)
        {
            return;
        }
        int viewHeight = ClientSize.Height;
        // A row above the view is aligned with its top. A row reaching below the view is scrolled
        // until its bottom meets the view's bottom, but never past its top. For example, in a
        // 300-pixel view a row at 800 that is 500 high gives min(800, 1000) = 800.
        if (layout.Top < _ScrollOffset)
        {
            SetScrollOffset(layout.Top);
        }
        else if (layout.Top + layout.Height > _ScrollOffset + viewHeight)
        {
            SetScrollOffset(Math.Min(layout.Top, layout.Top + layout.Height - viewHeight));
        }
    }

    /// <summary>
    /// Scrolls so that the caret can be seen.
    /// </summary>
    internal void ScrollCaretIntoView()
    {
        Rectangle caret = GetNearestLocation(_Selection.Upto);
        if (caret.IsEmpty)
        {
            return;
        }
        // The caret rectangle is in client coordinates. A negative top scrolls up by that amount,
        // and a bottom below the view scrolls down by the overflow.
        if (caret.Top < 0)
        {
            SetScrollOffset(_ScrollOffset + caret.Top);
        }
        else if (caret.Bottom > ClientSize.Height)
        {
            SetScrollOffset(_ScrollOffset + caret.Bottom - ClientSize.Height);
        }
    }

    internal int ScrollOffset
    {
        get { return _ScrollOffset; }
    }

    internal void SetScrollOffset(int offset)
    {
        // With content 1000 high and a 300-pixel view the limit is 700, so 900 becomes 700 and -5
        // becomes 0. An unchanged offset does nothing further.
        int maximum = Math.Max(0, _ContentHeight - ClientSize.Height);
        offset = Math.Max(0, Math.Min(offset, maximum));
        if (offset == _ScrollOffset)
        {
            return;
        }
        _ScrollOffset = offset;
        foreach (RowLayout layout in _Layouts)
        {
            // Only each row's y moves; its width stays what RepositionRows set.
            layout.Row.Bounds = new Rectangle(0, layout.Top - _ScrollOffset, layout.Row.Bounds.Width, layout.Height);
        }
        if (_ScrollBar.Visible)
        {
            // The bar's value is kept within its Maximum.
            _ScrollBar.Value = Math.Min(offset, _ScrollBar.Maximum);
        }
        Invalidate();
        OnVScroll();
    }

    private void UpdateScrollBar()
    {
        if (_ScrollBar == null)
        {
            return;
        }
        // At least 1, so a control with no height still gets a sensible comparison and
        // LargeChange.
        int viewHeight = Math.Max(1, ClientSize.Height);
        bool needed = _MayHaveVScrollBar && _ContentHeight > viewHeight;
        _ScrollBar.Visible = needed;
        if (needed)
        {
            _ScrollBar.Minimum = 0;
            _ScrollBar.LargeChange = viewHeight;
            // Maximum equals the content height and LargeChange the view height. WinForms then
            // lets the value reach Maximum − LargeChange + 1, roughly the largest offset
            // SetScrollOffset allows.
            _ScrollBar.Maximum = _ContentHeight;
            _ScrollBar.Value = Math.Min(_ScrollOffset, Math.Max(0, _ContentHeight - viewHeight));
        }
        else if (_ScrollOffset > 0 && _ContentHeight <= viewHeight)
        {
            SetScrollOffset(0);
        }
    }

    private void ScrollBar_Scroll(object sender, ScrollEventArgs e)
    {
        SetScrollOffset(e.NewValue);
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
        base.OnMouseWheel(e);
        // Delta is 120 per wheel notch. With 3 lines per notch and a 15-pixel font height, one
        // notch forward lowers the offset by 45 and scrolls up, and a negative delta scrolls down.
        SetScrollOffset(_ScrollOffset - e.Delta * SystemInformation.MouseWheelScrollLines * Font.Height / 120);
    }

    #endregion

    #region Drawing

    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics g = e.Graphics;
        EditControlDisplaySettings settings = _EditControlDisplaySettings;
        using (SolidBrush background = new SolidBrush(settings.DocumentBackgroundColor))
        {
            g.FillRectangle(background, ClientRectangle);
        }
        // Selection shading is drawn only for a valid, non-empty selection.
        ContentRange selection = _Selection.IsValid && !_Selection.IsEmpty ? new ContentRange(_Selection) : null;
        int viewWidth = ClientSize.Width - (_ScrollBar.Visible ? _ScrollBar.Width : 0);
        foreach (ICustomColumn column in Columns())
        {
            // Each column is told a drawing pass begins before any of its cells is drawn.
            column.BeginDraw();
        }
        using (Pen rowPen = new Pen(SystemColors.ControlLight))
        using (Pen paragraphPen = new Pen(SystemColors.ControlDark))
        {
            foreach (RowLayout layout in _Layouts)
            {
                int top = layout.Top - _ScrollOffset;
                // Rows of zero height and rows entirely outside the clip rectangle are skipped.
                if (layout.Height == 0 || top + layout.Height < e.ClipRectangle.Top || top > e.ClipRectangle.Bottom)
                {
                    continue;
                }
                Rectangle rowBounds = new Rectangle(0, top, viewWidth, layout.Height);
                // Layers from bottom to top: row background, column cells, selection, background
                // marks, text and tags, foreground marks, and then the boundary line.
                DrawRowBackground(g, layout, rowBounds);
                DrawColumns(g, layout, top, viewWidth, rowPen);
                if (selection != null)
                {
                    DrawSelection(g, layout, top, selection);
                }
                DrawTextMarks(g, layout, top, TextMarkLayer.Background);
                DrawRuns(g, layout, top);
                DrawTextMarks(g, layout, top, TextMarkLayer.Foreground);
                // At a paragraph change, the darker paragraph line takes the place of the row line
                // on the row's last pixel.
                if (_ShowParagraphBoundaries && layout.Row.RowBelowIsDifferentParagraph)
                {
                    g.DrawLine(paragraphPen, 0, rowBounds.Bottom - 1, viewWidth, rowBounds.Bottom - 1);
                }
                else if (_ShowRowBoundaries)
                {
                    g.DrawLine(rowPen, 0, rowBounds.Bottom - 1, viewWidth, rowBounds.Bottom - 1);
                }
            }
        }
        // The caret is drawn after every row so it lies over text and marks.
        DrawCaret(g);
        base.OnPaint(e);
    }

    private void DrawRowBackground(Graphics g, RowLayout layout, Rectangle bounds)
    {
        Color color = layout.Row.EffectiveBackColor;
        // The active row's colour overrides shading, and shading applies only while rows are set
        // to be shaded.
        if (layout.Row.Active)
        {
            color = _EditControlDisplaySettings.ActiveSegmentColor;
        }
        else if (_ShadeRows && layout.Row.Shaded == Shading.Shaded)
        {
            color = layout.Row.GetShadedColor(color);
        }
        using (SolidBrush brush = new SolidBrush(color))
        {
            g.FillRectangle(brush, bounds);
        }
    }

    private void DrawColumns(Graphics g, RowLayout layout, int top, int viewWidth, Pen borderPen)
    {
        int left = 0;
        // Left cells sit side by side from x 0, and right cells from the view's right edge
        // leftward, as in ColumnAt.
        foreach (ICustomColumn column in _ColumnsLeft)
        {
            column.DrawCell(g, layout.Row, new Rectangle(left, top, column.Width, layout.Height), null, borderPen, null, borderPen);
            left += column.Width;
        }
        int right = viewWidth;
        for (int i = _ColumnsRight.Count - 1; i >= 0; i--)
        {
            right -= _ColumnsRight[i].Width;
            _ColumnsRight[i].DrawCell(g, layout.Row, new Rectangle(right, top, _ColumnsRight[i].Width, layout.Height), borderPen, null, null, borderPen);
        }
    }

    /// <summary>
    /// Shades the selected part of each line: from the first selected stop on it to the stop after the last.
    /// </summary>
    private void DrawSelection(Graphics g, RowLayout layout, int top, ContentRange selection)
    {
        Position first = selection.First;
        Position last = selection.Last;
        using (SolidBrush brush = new SolidBrush(_EditControlDisplaySettings.SelectedSegmentColor))
        {
            for (int lineIndex = 0; lineIndex < layout.Lines.Count; lineIndex++)
            {
                // For each line, the stops counted are those on the line at or after the
                // selection's first position and before its last. Left to right, with stops at x
                // 0, 10, 20 and 30 and the middle two selected, from is 10 and upto is 30, which
                // fills 20 pixels. The last stop on a line reaches to the end of the line.
                int from = int.MaxValue;
                int upto = int.MinValue;
                for (int i = 0; i < layout.Stops.Count; i++)
                {
                    RowLayout.CaretStop stop = layout.Stops[i];
                    if (stop.Line != lineIndex || stop.Position.IsBefore(first) || !stop.Position.IsBefore(last))
                    {
                        continue;
                    }
                    from = Math.Min(from, StopX(layout, stop));
                    int next = i + 1 < layout.Stops.Count && layout.Stops[i + 1].Line == lineIndex ? StopX(layout, layout.Stops[i + 1]) : LineEnd(layout, lineIndex);
                    upto = Math.Max(upto, next);
                    from = Math.Min(from, next);
                }
                // A line with no selected stop stays unfilled.
                if (from < upto)
                {
                    RowLayout.Line line = layout.Lines[lineIndex];
                    g.FillRectangle(brush, ContentLeft + from, top + line.Top, upto - from, line.Height);
                }
            }
        }
    }

    #region Text marks

    /// <summary>
    /// The marks drawn over ranges of the content (spelling errors, find results …), each by its painter.
    /// </summary>
    public virtual IList<ITextMark> TextMarks
    {
        // A read-only wrapper, so marks are added and removed only through the methods below, each
        // of which redraws.
        get { return _TextMarks.AsReadOnly(); }
    }

    public virtual void AddTextMark(ITextMark mark)
    {
        if (mark == null)
        {
            throw new ArgumentNullException("mark");
        }
        _TextMarks.Add(mark);
        Invalidate();
    }

    public virtual bool RemoveTextMark(ITextMark mark)
    {
        bool removed = _TextMarks.Remove(mark);
        if (removed)
        {
            Invalidate();
        }
        return removed;
    }

    public virtual void RemoveAllTextMarks()
    {
        _TextMarks.Clear();
        Invalidate();
    }

    /// <summary>
    /// Draws the part of each mark of the layer that lies on the row, line by line, as the selection is drawn.
    /// </summary>
    private void DrawTextMarks(Graphics g, RowLayout layout, int top, TextMarkLayer layer)
    {
        foreach (ITextMark mark in _TextMarks)
        {
            // Marks of the other layer, marks without a painter and marks whose range is missing
            // or invalid are skipped.
            if (mark.Layer != layer || mark.Painter == null || mark.Range == null || !mark.Range.IsValid)
            {
                continue;
            }
            Position first = mark.Range.First;
            Position last = mark.Range.Last;
            List<Rectangle> parts = new List<Rectangle>();
            for (int lineIndex = 0; lineIndex < layout.Lines.Count; lineIndex++)
            {
                int from = int.MaxValue;
                int upto = int.MinValue;
                for (int i = 0; i < layout.Stops.Count; i++)
                {
                    RowLayout.CaretStop stop = layout.Stops[i];
                    if (stop.Line != lineIndex || stop.Position.IsBefore(first) || !stop.Position.IsBefore(last))
                    {
                        continue;
                    }
                    from = Math.Min(from, StopX(layout, stop));
                    int next = i + 1 < layout.Stops.Count && layout.Stops[i + 1].Line == lineIndex ? StopX(layout, layout.Stops[i + 1]) : LineEnd(layout, lineIndex);
                    upto = Math.Max(upto, next);
                    from = Math.Min(from, next);
                }
                if (from < upto)
                {
                    RowLayout.Line line = layout.Lines[lineIndex];
                    parts.Add(new Rectangle(ContentLeft + from, top + line.Top, upto - from, line.Height));
                }
            }
            // The parts are gathered per row, so a mark spanning two rows is drawn as a first and
            // a last part on each of them.
            for (int i = 0; i < parts.Count; i++)
            {
                bool isFirstLine = i == 0;
                bool isLastLine = i == parts.Count - 1;
                Rectangle bounds = mark.Painter.GetMarkPartBounds(g, mark, parts[i], isFirstLine, isLastLine);
                mark.Painter.DrawMarkPart(g, mark, bounds, parts[i], isFirstLine, isLastLine);
            }
        }
    }

    #endregion

    private int LineEnd(RowLayout layout, int lineIndex)
    {
        List<RowLayout.Run> runs = layout.Lines[lineIndex].Runs;
        // The right edge of the line's last run, or 0 for an empty line, mirrored for
        // right-to-left rows.
        int end = runs.Count == 0 ? 0 : runs[runs.Count - 1].X + runs[runs.Count - 1].Width;
        return layout.RightToLeft ? ContentWidth - end : end;
    }

    private void DrawRuns(Graphics g, RowLayout layout, int top)
    {
        ITagPainter painter = _TagPainter;
        foreach (RowLayout.Line line in layout.Lines)
        {
            foreach (RowLayout.Run run in line.Runs)
            {
                int x = ContentLeft + RunX(layout, run);
                // Puts every run on the line's baseline. With a line ascent of 14 and a run ascent
                // of 10, the run is drawn 4 pixels lower.
                int y = top + line.Top + line.Ascent - run.Ascent;
                // Hidden runs take no space and draw nothing; tag runs are drawn only when there
                // is a tag painter.
                switch (run.Kind)
                {
                    case RowLayout.RunKind.Text:
                        DrawText(g, run, x, y, top + line.Top, line.Height);
                        break;
                    case RowLayout.RunKind.StartEndTag:
                        if (painter != null)
                        {
                            painter.DrawStartEndTag(g, new Rectangle(x, y, run.Width, run.Ascent + run.Descent), (IStartEndNode)run.Node, run.DisplayText, layout.RightToLeft);
                        }
                        break;
                    case RowLayout.RunKind.PlaceholderTag:
                        if (painter != null)
                        {
                            painter.DrawPlaceholderTag(g, new Rectangle(x, y, run.Width, run.Ascent + run.Descent), (IPlaceholderNode)run.Node, run.DisplayText);
                        }
                        break;
                }
            }
        }
    }

    private void DrawText(Graphics g, RowLayout.Run run, int x, int y, int lineTop, int lineHeight)
    {
        // The line break is trimmed as it was when measuring, so drawn and measured text agree.
        string text = run.Text.TrimEnd('\n');
        if (run.Style.BackColor != Color.Empty)
        {
            using (SolidBrush back = new SolidBrush(run.Style.BackColor))
            {
                // The background fills the run's width over the full line height, not just the
                // run's own ascent and descent.
                g.FillRectangle(back, x, lineTop, run.Width, lineHeight);
            }
        }
        Regex highlight = _HighlightedText;
        if (highlight != null)
        {
            using (SolidBrush mark = new SolidBrush(_EditControlDisplaySettings.TagFormatHighlightColor))
            {
                // Matches are searched in this run's text only, and each is placed by measuring
                // the text before it. Zero-length matches are skipped.
                foreach (Match match in highlight.Matches(text))
                {
                    if (match.Length == 0)
                    {
                        continue;
                    }
                    int from = ((RowLayout.IRunMeasurer)this).MeasureText(g, text.Substring(0, match.Index), run.Style.Font);
                    int width = ((RowLayout.IRunMeasurer)this).MeasureText(g, match.Value, run.Style.Font);
                    g.FillRectangle(mark, x + from, lineTop, width, lineHeight);
                }
            }
        }
        using (SolidBrush brush = new SolidBrush(run.Style.ForeColor))
        {
            g.DrawString(text, run.Style.Font, brush, x, y, _TextFormat);
        }
    }

    private void DrawCaret(Graphics g)
    {
        // The caret is drawn only while the control has focus and the selection is valid.
        if (!Focused || !_Selection.IsValid)
        {
            return;
        }
        Rectangle caret = GetNearestLocation(_Selection.Upto);
        if (caret.IsEmpty)
        {
            return;
        }
        using (SolidBrush brush = new SolidBrush(_EditControlDisplaySettings.DocumentTextColor))
        {
            // The caret is 3 pixels wide in overwrite mode and 2 otherwise.
            g.FillRectangle(brush, caret.X, caret.Y, _IsOverwriteModeEnabled ? 3 : 2, caret.Height);
        }
    }

    protected override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);
        // Gaining or losing focus shows or hides the caret, so the control is redrawn.
        Invalidate();
    }

    protected override void OnLostFocus(EventArgs e)
    {
        base.OnLostFocus(e);
        Invalidate();
    }

    #endregion
}
