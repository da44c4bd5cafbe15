/*
 * Hosts two framework edit controls in a vertical split container, the source on the left and the
 * target on the right, and keeps them in step. Scrolling or a change of active row on one side is
 * copied to the other through shared handlers guarded by a flag, so the copy is not echoed back.
 * Display settings are written to both sides, and the target answers reads. Selection and focus
 * changes of either side are raised again as the editor's own events. Undo and redo go to the
 * document's undo buffer, after which each side follows its document's active range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.Formatting;

/// <summary>
/// The editor of a bilingual document: its source in the left column and its target in the right, one framework
/// edit control each, a row for each segment pair. The two sides' rows are kept level and scroll together, and the
/// active row is the same on both. Each side is shown in the font set for its language.
/// </summary>
public class SideBySideEditor : UserControl, ISideBySideEditor
{
    /// <summary>
    /// Its SplitterDistance is kept at the middle by OnLayout.
    /// </summary>
    private readonly SplitContainer _Columns;
    private readonly FrameworkEditControl _Source;
    private readonly FrameworkEditControl _Target;
    /// <summary>
    /// One synchroniser is given to both controls, so rows on both sides can be kept level.
    /// </summary>
    private readonly LayoutSynchronizer _Synchronizer = new LayoutSynchronizer();
    /// <summary>
    /// Maps language ISO abbreviations, in full or up to the first hyphen, to font names; it is
    /// never null after construction.
    /// </summary>
    private readonly Dictionary<string, FontName> _LanguageFonts;
    private IBilingualDocument _Document;
    /// <summary>
    /// The side that last received focus; it starts as the target and is never null.
    /// </summary>
    private FrameworkEditControl _ActiveEditControl;
    /// <summary>
    /// Set while a change on one side is being copied to the other, so the events the copy raises
    /// on the other side are ignored instead of copied back.
    /// </summary>
    private bool _Synchronizing;
    private bool _SourceEditingEnabled;
    private bool _HideTextTooltips;
    /// <summary>
    /// The editor keeps its own copy, which the getter returns.
    /// </summary>
    private MarkupDisplayMode _ShowTrackedChanges = MarkupDisplayMode.ShowMarkup;

    public SideBySideEditor(EditControlDisplaySettings displaySettings, EditControlFontSizeSettings sourceFontSizeSettings,
                            EditControlFontSizeSettings targetFontSizeSettings, Dictionary<string, FontName> languageFonts)
    {
        _LanguageFonts = languageFonts ?? new Dictionary<string, FontName>();
        // The source is kept from showing a vertical scroll bar; its scroll offset is set from the
        // target by EditControl_VScroll.
        _Source = new FrameworkEditControl(displaySettings, sourceFontSizeSettings, true) { Dock = DockStyle.Fill, MayHaveVScrollBar = false };
        _Target = new FrameworkEditControl(displaySettings, targetFontSizeSettings, false) { Dock = DockStyle.Fill };
        _Source.LayoutSynchronizer = _Synchronizer;
        _Target.LayoutSynchronizer = _Synchronizer;
        _ActiveEditControl = _Target;

        _Columns = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Vertical };
        _Columns.Panel1.Controls.Add(_Source);
        _Columns.Panel2.Controls.Add(_Target);
        Controls.Add(_Columns);

        // Both sides share one set of handlers, and each handler tells the sides apart by sender.
        foreach (FrameworkEditControl control in new[] { _Source, _Target })
        {
            control.Enter += EditControl_Enter;
            control.Leave += EditControl_Leave;
            control.VScroll += EditControl_VScroll;
            control.SelectionChanged += EditControl_SelectionChanged;
            control.ActiveRowChanged += EditControl_ActiveRowChanged;
        }
    }

    #region Events

    public event EventHandler<FocusedControlChangedEventArgs> FocusedControlChanged;

    public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

    public event EventHandler<SourceEditingModeStartedEventArgs> SourceEditingModeStarted;

    public event EventHandler<SourceEditingModeEndedEventArgs> SourceEditingModeEnded;

    #endregion

    #region Document

    public virtual IBilingualDocument Document
    {
        get { return _Document; }
    }

    /// <summary>
    /// Shows a document: its source on the left, its target on the right, each in its language's font, the
    /// first row active. With disposePreviousDocument the document shown before is disposed.
    /// </summary>
    public virtual void SetDocument(IBilingualDocument document, bool disposePreviousDocument)
    {
        // Kept so it can be disposed after the new document is in place.
        IBilingualDocument previous = _Document;
        _Document = document;
        // Fonts change only when the document has properties; with none, each side keeps its
        // current font.
        if (document != null && document.DocumentProperties != null)
        {
            ApplyLanguageFont(_Source, document.DocumentProperties.SourceLanguage);
            ApplyLanguageFont(_Target, document.DocumentProperties.TargetLanguage);
        }
        // A null document clears both sides.
        _Source.Document = document == null ? null : document.Source;
        _Target.Document = document == null ? null : document.Target;
        // Row 0 is made active through ActiveRowNumber, which sets it on the target and scrolls it
        // into view.
        if (_Target.Rows.Count > 0)
        {
            ActiveRowNumber = 0;
        }
        // Disposing is skipped when the same document is set again, since that would dispose the
        // document now shown.
        if (disposePreviousDocument && previous != null && previous != document)
        {
            previous.Dispose();
        }
    }

    private void ApplyLanguageFont(FrameworkEditControl control, Language language)
    {
        if (language == null)
        {
            return;
        }
        FontName font;
        string name = language.IsoAbbreviation;
        // Tries the full abbreviation first, then the part before the first hyphen: for "de-CH"
        // with no "de-CH" key, the "de" entry is used. A name without a hyphen is tried only once.
        if (name != null && (_LanguageFonts.TryGetValue(name, out font)
                             || (name.Contains("-") && _LanguageFonts.TryGetValue(name.Substring(0, name.IndexOf('-')), out font))))
        {
            // An empty font name leaves the control's font alone; otherwise only the face changes,
            // and the current size and style are kept.
            if (!string.IsNullOrEmpty(font.Value))
            {
                control.Font = new Font(font.Value, control.Font.Size, control.Font.Style);
            }
        }
    }

    #endregion

    #region The two sides

    public virtual FrameworkEditControl Source
    {
        get { return _Source; }
    }

    public virtual FrameworkEditControl Target
    {
        get { return _Target; }
    }

    /// <summary>
    /// The explicit interface members return the same two controls, typed as IFrameworkEditControl.
    /// </summary>
    IFrameworkEditControl ISideBySideEditor.Source
    {
        get { return _Source; }
    }

    IFrameworkEditControl ISideBySideEditor.Target
    {
        get { return _Target; }
    }

    /// <summary>
    /// The side that has the keyboard focus, or null.
    /// </summary>
    public virtual IFrameworkEditControl FocusedControl
    {
        get
        {
            // The source is checked first; ContainsFocus is true when the control or any of its
            // children has the focus.
            if (_Source.ContainsFocus)
            {
                return _Source;
            }
            return _Target.ContainsFocus ? _Target : null;
        }
    }

    public virtual IFrameworkEditControl ActiveEditControl
    {
        get { return _ActiveEditControl; }
    }

    public virtual int ActiveRowNumber
    {
        // The target's active row stands for the editor's; -1 when there is none.
        get { return _Target.ActiveRow != null ? _Target.ActiveRow.RowNumber : -1; }
        set
        {
            // Out-of-range numbers are ignored: with 10 rows, both 10 and -1 change nothing.
            if (value < 0 || value >= _Target.Rows.Count)
            {
                return;
            }
            // Only the target is set and scrolled here.
            _Target.ActiveRow = _Target.Rows[value];
            _Target.ScrollIntoView(_Target.ActiveRow);
        }
    }

    public virtual TagDisplayMode TagDisplayMode
    {
        // Reads come from the target, and a set writes both sides so they stay alike.
        get { return _Target.TagDisplayMode; }
        set
        {
            _Source.TagDisplayMode = value;
            _Target.TagDisplayMode = value;
        }
    }

    public virtual bool HideHideableTags
    {
        // Same pattern: the target is read, and both sides are written.
        get { return _Target.HideHideableTags; }
        set
        {
            _Source.HideHideableTags = value;
            _Target.HideHideableTags = value;
        }
    }

    /// <summary>
    /// How tracked changes are shown on both sides: with their markup, as if accepted, or as before them.
    /// </summary>
    public virtual MarkupDisplayMode ShowTrackedChanges
    {
        get { return _ShowTrackedChanges; }
        set
        {
            // The stored value is what the getter returns; both sides are then given the same
            // mode.
            _ShowTrackedChanges = value;
            _Source.MarkupDisplayMode = value;
            _Target.MarkupDisplayMode = value;
        }
    }

    public virtual bool HideTextTooltips
    {
        get { return _HideTextTooltips; }
        set
        {
            _HideTextTooltips = value;
            _Source.ToolTipsHidden = value;
            _Target.ToolTipsHidden = value;
        }
    }

    /// <summary>
    /// While on, the source side can be edited.
    /// </summary>
    public virtual bool SourceEditingEnabled
    {
        get { return _SourceEditingEnabled; }
        set
        {
            // Setting the same value again raises no event.
            if (_SourceEditingEnabled == value)
            {
                return;
            }
            _SourceEditingEnabled = value;
            // Only the source control is switched; the target is left untouched.
            _Source.SourceEditingEnabled = value;
            if (value)
            {
                EventHandler<SourceEditingModeStartedEventArgs> started = SourceEditingModeStarted;
                if (started != null)
                {
                    // The event carries the source control and its active row at the moment
                    // editing is switched on.
                    started(this, new SourceEditingModeStartedEventArgs { EditControl = _Source, EditedRow = _Source.ActiveRow });
                }
            }
            else
            {
                EventHandler<SourceEditingModeEndedEventArgs> ended = SourceEditingModeEnded;
                if (ended != null)
                {
                    ended(this, new SourceEditingModeEndedEventArgs { EditControl = _Source });
                }
            }
        }
    }

    /// <summary>
    /// A name for UI automation to find the editor by.
    /// </summary>
    public virtual string AutomationId
    {
        // The editor's own AccessibleName is the id. Each side gets it with "Source" or "Target"
        // appended, so "Editor" gives "EditorSource" and "EditorTarget".
        get { return AccessibleName; }
        set
        {
            AccessibleName = value;
            _Source.AccessibleName = value + "Source";
            _Target.AccessibleName = value + "Target";
        }
    }

    public virtual void ScrollSourceToTargetSelection()
    {
        // Copies the target's scroll offset to the source; unlike EditControl_VScroll, it does not
        // set _Synchronizing.
        _Source.SetScrollOffset(_Target.ScrollOffset);
    }

    public virtual void Redraw()
    {
        _Source.Redraw();
        _Target.Redraw();
    }

    public virtual void Undo()
    {
        // Undo and Redo are the one-step forms of UndoMultiple and RedoMultiple.
        UndoMultiple(1);
    }

    public virtual void Redo()
    {
        RedoMultiple(1);
    }

    public virtual void UndoMultiple(long count)
    {
        // With no document there is no undo buffer, so the call does nothing.
        if (_Document == null)
        {
            return;
        }
        _Document.UndoBuffer.UndoMultiple(count);
        // After the buffer changes the content, each side moves to its document's active range.
        FollowActiveRanges();
    }

    public virtual void RedoMultiple(long count)
    {
        if (_Document == null)
        {
            return;
        }
        _Document.UndoBuffer.RedoMultiple(count);
        FollowActiveRanges();
    }

    private void FollowActiveRanges()
    {
        // Needs a document; both callers return early when it is null.
        _Source.FollowActiveRange(_Document.Source);
        _Target.FollowActiveRange(_Document.Target);
    }

    protected override void OnLayout(LayoutEventArgs e)
    {
        base.OnLayout(e);
        // The splitter is centred only when the width is more than twice the first panel's minimum
        // size; otherwise the split is left as it is. For a width of 600 and a splitter width of
        // 4, the distance is 298.
        if (_Columns != null && _Columns.Width > 2 * _Columns.Panel1MinSize)
        {
            _Columns.SplitterDistance = (_Columns.Width - _Columns.SplitterWidth) / 2;
        }
    }

    #endregion

    #region Keeping the sides together

    /// <summary>
    /// Returns the target for the source, and the source for any other sender.
    /// </summary>
    private FrameworkEditControl Other(object control)
    {
        return control == _Source ? _Target : _Source;
    }

    private void EditControl_VScroll(object sender, VScrollEventArgs e)
    {
        // Ignores the scroll event raised by the copy below, which would otherwise set the first
        // side again.
        if (_Synchronizing)
        {
            return;
        }
        _Synchronizing = true;
        try
        {
            // The sender must be one of the two edit controls; the other side is scrolled to the
            // same offset.
            Other(sender).SetScrollOffset(((FrameworkEditControl)sender).ScrollOffset);
        }
        finally
        {
            // Cleared in finally, so an exception in the other control does not leave the flag set
            // and stop all later synchronising.
            _Synchronizing = false;
        }
    }

    private void EditControl_ActiveRowChanged(object sender, ActiveRowChangedEventArgs e)
    {
        // A cleared active row is not copied, and the other side keeps its row.
        if (_Synchronizing || e.NewActiveRow == null)
        {
            return;
        }
        _Synchronizing = true;
        try
        {
            FrameworkEditControl other = Other(sender);
            int number = e.NewActiveRow.RowNumber;
            // Rows are matched by number; when the other side has fewer rows, its active row stays
            // as it was.
            if (number < other.Rows.Count)
            {
                other.SetActiveRow(other.Rows[number]);
            }
        }
        finally
        {
            _Synchronizing = false;
        }
    }

    private void EditControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        EventHandler<SelectionChangedEventArgs> handler = SelectionChanged;
        if (handler != null)
        {
            // Raised with the editor as sender, passing the side's own event arguments on
            // unchanged.
            handler(this, e);
        }
    }

    private void EditControl_Enter(object sender, EventArgs e)
    {
        // Only entering changes the active side; leaving keeps it, so it names the side last
        // focused.
        _ActiveEditControl = (FrameworkEditControl)sender;
        OnFocusedControlChanged(FocusedControlChangedEventArgs.FocusChangeType.GotFocus, (FrameworkEditControl)sender);
    }

    private void EditControl_Leave(object sender, EventArgs e)
    {
        OnFocusedControlChanged(FocusedControlChangedEventArgs.FocusChangeType.LostFocus, (FrameworkEditControl)sender);
    }

    private void OnFocusedControlChanged(FocusedControlChangedEventArgs.FocusChangeType type, FrameworkEditControl control)
    {
        EventHandler<FocusedControlChangedEventArgs> handler = FocusedControlChanged;
        if (handler != null)
        {
            // Each focus change is reported together with the side it happened on.
            handler(this, new FocusedControlChangedEventArgs { ChangeType = type, Control = control });
        }
    }

    #endregion
}
