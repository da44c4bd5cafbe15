using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;

/// <summary>
/// The Windows Forms control that shows and edits a framework or segment document: it lays the document's
/// content out in rows (one a segment, or the whole content of a segment document) of lines, draws text with its
/// formatting and tags as markers with the display settings, keeps a caret and selection, and takes typing,
/// deletion, the clipboard and the commands of the editor API, each an edit of the document.
/// </summary>
public abstract partial class AbstractFrameworkEditControl : UserControl, IAbstractFrameworkEditControl
{
    protected IAbstractFrameworkDocument _Document;
    private readonly EditControlDisplaySettings _EditControlDisplaySettings;
    private EditControlFontSizeSettings _EditControlFontSizeSettings;
    private readonly FrameworkSelection _Selection;
    private IAbstractFrameworkDocument _ConnectedDocument;
    private ITagPainter _TagPainter;
    private bool _IsReadOnly;
    private bool _AutoUpdate = true;
    private bool _LayoutPending;
    private bool _SuppressFormatting;
    private bool _HideHideableTags;
    private bool _IsOverwriteModeEnabled;
    private TagDisplayMode _TagDisplayMode = TagDisplayMode.DisplayText;
    private IRowInfo _ActiveRow;
    private Func<IAbstractContentNode, string> _ToolTipContentDelegate;
    private readonly ToolTip _ToolTip = new ToolTip();
    private IAbstractContentNode _ToolTipNode;

    protected AbstractFrameworkEditControl(EditControlDisplaySettings editControlDisplaySettings, EditControlFontSizeSettings editControlFontSizeSettings)
    {
        _EditControlDisplaySettings = editControlDisplaySettings ?? new EditControlDisplaySettings();
        _EditControlFontSizeSettings = editControlFontSizeSettings ?? new EditControlFontSizeSettings();
        _Selection = new FrameworkSelection();
        _Selection.SetControl(this);
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                 | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        Font font = Garletor.StaticFontHelper.GetDefaultFont();
        if (font != null)
        {
            Font = font;
        }
        BackColor = _EditControlDisplaySettings.DocumentBackgroundColor;
        InitializeLayout();
        _EditControlDisplaySettings.SettingsUpdated += DisplaySettings_SettingsUpdated;
    }

    #region Events

    public event EventHandler<VScrollEventArgs> VScroll;

    public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

    public event EventHandler<OverwriteModeChangedEventArgs> OverwriteModeChanged;

    public event EventHandler<ActiveRowChangedEventArgs> ActiveRowChanged;

    public event EventHandler<RowsChangedEventArgs> RowStructureRebuilt;

    protected virtual void OnVScroll()
    {
        EventHandler<VScrollEventArgs> handler = VScroll;
        if (handler != null)
        {
            handler(this, new VScrollEventArgs());
        }
    }

    internal void OnSelectionChanged()
    {
        UpdateActiveRowFromSelection();
        Invalidate();
        EventHandler<SelectionChangedEventArgs> handler = SelectionChanged;
        if (handler != null)
        {
            handler(this, new SelectionChangedEventArgs { EditControl = this });
        }
    }

    protected void OnRowStructureRebuilt(IList<IRowInfo> rowsBefore)
    {
        EventHandler<RowsChangedEventArgs> handler = RowStructureRebuilt;
        if (handler != null)
        {
            handler(this, new RowsChangedEventArgs { RowsBefore = rowsBefore, RowsAfter = Rows });
        }
    }

    #endregion

    #region Document

    /// <summary>
    /// The document shown. Setting it lays the new document out and puts the caret at its start.
    /// </summary>
    public virtual IAbstractFrameworkDocument Document
    {
        get { return _Document; }
        set
        {
            if (_Document == value)
            {
                return;
            }
            DisconnectEventHandlers();
            _Document = value;
            ConnectEventHandlers();
            RedrawAfterContentChange();
        }
    }

    /// <summary>
    /// Follows the document: its content changes are laid out and drawn, its aborted edits reported.
    /// </summary>
    public virtual void ConnectEventHandlers()
    {
        _ConnectedDocument = _Document;
        if (_ConnectedDocument != null)
        {
            _ConnectedDocument.ContentChanged += Document_LayoutContentChanged;
        }
    }

    public virtual void DisconnectEventHandlers()
    {
        if (_ConnectedDocument != null)
        {
            _ConnectedDocument.ContentChanged -= Document_LayoutContentChanged;
            _ConnectedDocument = null;
        }
    }

    private void Document_LayoutContentChanged(object sender, FrameworkDocumentContentChangedEventArgs args)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new EventHandler<FrameworkDocumentContentChangedEventArgs>(Document_LayoutContentChanged), sender, args);
            return;
        }
        if (args.Operations == null || args.Operations.Count == 0 || RowsNoLongerMatch(args.Operations))
        {
            // The content was replaced, loaded or changed by undo or redo: the caret goes where the document
            // put its active range.
            RedrawAfterContentChange();
            ContentRange range = _Document.ActiveRange;
            if (range != null && range.Upto != null && range.Upto.IsValid && FindRow(range.Upto) != null)
            {
                _Selection.SetRange(range.From, range.Upto);
            }
            return;
        }
        LayoutRowsOf(args.Operations);
    }

    /// <summary>
    /// The document as the managed engine edits it, or null when it is no document of this control's kind.
    /// </summary>
    internal AbstractFrameworkDocument EditedDocument
    {
        get { return _Document as AbstractFrameworkDocument; }
    }

    protected override void OnHandleCreated(EventArgs e)
    {
        // The managed engine draws the control itself, whatever a derived control set.
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        base.OnHandleCreated(e);
        if (_ConnectedDocument != _Document)
        {
            DisconnectEventHandlers();
            ConnectEventHandlers();
            RedrawAfterContentChange();
        }
    }

    #endregion

    #region Settings and modes

    public virtual EditControlDisplaySettings EditControlDisplaySettings
    {
        get { return _EditControlDisplaySettings; }
    }

    public virtual bool SuppressFormatting
    {
        get { return _SuppressFormatting; }
        set
        {
            _SuppressFormatting = value;
            LayoutRows();
        }
    }

    public virtual TagDisplayMode TagDisplayMode
    {
        get { return _TagDisplayMode; }
        set
        {
            _TagDisplayMode = value;
            LayoutRows();
        }
    }

    public virtual bool HideHideableTags
    {
        get { return _HideHideableTags; }
        set
        {
            _HideHideableTags = value;
            LayoutRows();
        }
    }

    public virtual ITagPainter TagPainter
    {
        get { return _TagPainter; }
        set
        {
            _TagPainter = value;
            LayoutRows();
        }
    }

    public virtual bool IsReadOnly
    {
        get { return _IsReadOnly; }
        set
        {
            _IsReadOnly = value;
            Invalidate();
        }
    }

    /// <summary>
    /// While false, content changes are not laid out; setting it back lays out what changed.
    /// </summary>
    public virtual bool AutoUpdate
    {
        get { return _AutoUpdate; }
        set
        {
            _AutoUpdate = value;
            if (value && _LayoutPending)
            {
                RedrawAfterContentChange();
            }
        }
    }

    public virtual bool IsOverwriteModeEnabled
    {
        get { return _IsOverwriteModeEnabled; }
        set
        {
            if (_IsOverwriteModeEnabled == value)
            {
                return;
            }
            _IsOverwriteModeEnabled = value;
            EventHandler<OverwriteModeChangedEventArgs> handler = OverwriteModeChanged;
            if (handler != null)
            {
                handler(this, new OverwriteModeChangedEventArgs { EditControl = this });
            }
        }
    }

    public virtual Func<IAbstractContentNode, string> ToolTipContentDelegate
    {
        get { return _ToolTipContentDelegate; }
        set { _ToolTipContentDelegate = value; }
    }

    /// <summary>
    /// Whether edits are made as tracked changes; the framework edit control's TrackChanges.
    /// </summary>
    protected virtual bool IsTrackingChanges
    {
        get { return false; }
    }

    /// <summary>
    /// The font sizes the text is shown in; setting them lays the rows out again in the new sizes.
    /// </summary>
    public virtual EditControlFontSizeSettings FontSizeSettings
    {
        get { return _EditControlFontSizeSettings; }
        set
        {
            _EditControlFontSizeSettings = value ?? new EditControlFontSizeSettings();
            LayoutRows();
        }
    }

    private void DisplaySettings_SettingsUpdated(object sender, EventArgs e)
    {
        BackColor = _EditControlDisplaySettings.DocumentBackgroundColor;
        LayoutRows();
    }

    protected override void OnFontChanged(EventArgs e)
    {
        base.OnFontChanged(e);
        LayoutRows();
    }

    #endregion

    #region IControl and IEditControl

    public virtual System.Windows.Forms.Control Control
    {
        get { return this; }
    }

    public virtual IContentSelection Selection
    {
        get { return _Selection; }
    }

    /// <summary>
    /// The row that holds the caret; setting it puts the caret at the row's first content.
    /// </summary>
    public virtual IRowInfo ActiveRow
    {
        get { return _ActiveRow; }
        set
        {
            if (value == null)
            {
                SetActiveRow(null);
                return;
            }
            _Selection.MoveTo(value.GetFirstContentPosition(), false);
        }
    }

    internal void SetActiveRow(IRowInfo row)
    {
        if (_ActiveRow == row)
        {
            return;
        }
        IRowInfo previous = _ActiveRow;
        if (previous != null)
        {
            previous.Active = false;
        }
        _ActiveRow = row;
        if (row != null)
        {
            row.Active = true;
        }
        Invalidate();
        EventHandler<ActiveRowChangedEventArgs> handler = ActiveRowChanged;
        if (handler != null)
        {
            handler(this, new ActiveRowChangedEventArgs(previous, row));
        }
    }

    private void UpdateActiveRowFromSelection()
    {
        IRowInfo row = FindRow(_Selection.Upto);
        if (row != null)
        {
            SetActiveRow(row);
        }
    }

    public virtual void Redraw()
    {
        Invalidate();
    }

    /// <summary>
    /// Builds the rows again from the document, lays them out and draws them; the caret stays where it was when
    /// that is still in the document, else goes to the start.
    /// </summary>
    public virtual void RedrawAfterContentChange()
    {
        if (!_AutoUpdate)
        {
            _LayoutPending = true;
            return;
        }
        _LayoutPending = false;
        IList<IRowInfo> before = new List<IRowInfo>(Rows);
        BuildRows();
        LayoutRows();
        if (!_Selection.IsValid || FindRow(_Selection.Upto) == null)
        {
            Position start = FirstPosition();
            if (start != null)
            {
                _Selection.SetRange(start, start);
            }
        }
        UpdateActiveRowFromSelection();
        OnRowStructureRebuilt(before);
        Invalidate();
    }

    /// <summary>
    /// True at the start of a word: a letter or digit after anything else, or at the start of a text node.
    /// </summary>
    public virtual bool IsWordStart(Position position)
    {
        ITextNode text = position == null ? null : position.Node as ITextNode;
        if (text == null || !position.IsValid || position.TextOffset >= text.Text.Properties.Text.Length)
        {
            return false;
        }
        string content = text.Text.Properties.Text;
        int offset = (int)position.TextOffset;
        if (!char.IsLetterOrDigit(content[offset]))
        {
            return false;
        }
        return offset == 0 || !char.IsLetterOrDigit(content[offset - 1]);
    }

    /// <summary>
    /// Selects a row's whole content.
    /// </summary>
    public virtual void SelectRow(IRowInfo row)
    {
        SelectRowRange(row, row);
    }

    /// <summary>
    /// Selects the content from the first row's start to the last row's end.
    /// </summary>
    public virtual void SelectRowRange(IRowInfo from, IRowInfo upto)
    {
        if (from == null || upto == null)
        {
            return;
        }
        _Selection.SetRange(from.GetFirstContentPosition(), upto.GetLastContentPosition());
    }

    /// <summary>
    /// Ends a selection that starts in the row: it becomes the caret.
    /// </summary>
    public virtual void ClearRowSelection(IRowInfo row)
    {
        if (row != null && row.Selected)
        {
            _Selection.CollapseToUpto();
        }
    }

    public virtual void ClearAllRowSelections()
    {
        if (!_Selection.IsEmpty)
        {
            _Selection.CollapseToUpto();
        }
    }

    #endregion

    #region Fragments and commands

    public virtual IDocumentFragment CopySelection()
    {
        return CopySelectionInternal(false);
    }

    public virtual IDocumentFragment CopySelectionInternal(bool extendToIncludeRevision)
    {
        if (_Document == null || !_Selection.IsValid)
        {
            return null;
        }
        _Document.MoveActiveRange(_Selection);
        return _Document.CopyInternal(extendToIncludeRevision);
    }

    /// <summary>
    /// Replaces the selection with the fragment's content; the caret goes after it.
    /// </summary>
    public virtual void ReplaceSelection(IDocumentFragment newContent)
    {
        if (!CanEdit())
        {
            return;
        }
        _Document.MoveActiveRange(_Selection);
        _Document.Replace(newContent);
        _Selection.SetRange(_Document.ActiveRange.Upto, _Document.ActiveRange.Upto);
    }

    public virtual void ShowRows(IList<int> rowNumbers)
    {
        SetRowsHidden(rowNumbers, false);
    }

    public virtual void HideRows(IList<int> rowNumbers)
    {
        SetRowsHidden(rowNumbers, true);
    }

    private void SetRowsHidden(IList<int> rowNumbers, bool hidden)
    {
        foreach (int rowNumber in rowNumbers)
        {
            if (rowNumber >= 0 && rowNumber < _Layouts.Count)
            {
                _Layouts[rowNumber].Row.Hidden = hidden;
            }
        }
        RepositionRows();
    }

    /// <summary>
    /// Turns the ghost tag sides in the selection back into normal ones.
    /// </summary>
    public virtual void RestoreGhostTagsInSelection()
    {
        AbstractFrameworkDocument document = EditedDocument;
        if (document == null || !CanEdit() || !_Selection.IsValid)
        {
            return;
        }
        ContentRange range = new ContentRange(_Selection);
        document.Edit(ResourceManagerAccess.GetString("Commander_CommandName_RestoreGhostTags"), command =>
        {
            for (IAbstractContentNode node = range.First.Node; node != null; node = ContentNodeIterator.GetNextContentNode(node))
            {
                FrameworkStartEndNode startEnd = node as FrameworkStartEndNode;
                if (startEnd != null && startEnd.IsGhost)
                {
                    command.SetGhost(startEnd, false);
                }
                if (node == range.Last.Node)
                {
                    break;
                }
            }
        });
    }

    public virtual bool IsUndoCommandSource()
    {
        UndoBuffer buffer = _Document == null ? null : _Document.UndoBuffer as UndoBuffer;
        return buffer != null && buffer.IsUndoing;
    }

    public virtual bool IsRedoCommandSource()
    {
        UndoBuffer buffer = _Document == null ? null : _Document.UndoBuffer as UndoBuffer;
        return buffer != null && buffer.IsRedoing;
    }

    #endregion

    #region Disposing

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisconnectEventHandlers();
            _EditControlDisplaySettings.SettingsUpdated -= DisplaySettings_SettingsUpdated;
            _ToolTip.Dispose();
            DisposeLayout();
        }
        base.Dispose(disposing);
    }

    #endregion
}
