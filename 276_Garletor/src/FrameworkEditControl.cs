/*
 * Shows one side of a bilingual document as rows, one per segment or per segment-less paragraph
 * unit, and decides whether the caret may edit from the source-side and revision-protection flags.
 * Restructuring commands such as locking, unlocking, tag cleaning and formatting removal run
 * inside document.Edit through the command it passes in; afterwards FollowActiveRange brings the
 * view to the document's active range. ContainersTouching finds the containers of one type that
 * overlap a range, and UnwrapContainers lifts their content into the parent and deletes them.
 * Connected handlers repaint when the parent document's segment or paragraph-unit properties
 * change.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Garletor.DesktopEditor.Control;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

/// <summary>
/// The edit control of one side (source or target) of a bilingual document: a row for each segment (a
/// paragraph unit without segments is one row), kept level with the other side's rows by the side-by-side
/// editor. It adds the document-wide commands: quick tags, tracked changes, locking, cleaning tags and the rest
/// of the editor API.
/// </summary>
public class FrameworkEditControl : AbstractFrameworkEditControl, IFrameworkEditControl
{
    /// <summary>
    /// Only a fallback: IsSource prefers the attached document's own flag and reads this one only
    /// while no document is set.
    /// </summary>
    private readonly bool _IsSource;
    /// <summary>
    /// The parent document the handlers were attached to. It is kept so that
    /// DisconnectEventHandlers detaches from that same object even if Document has changed in
    /// between.
    /// </summary>
    private IBilingualDocument _ConnectedParent;
    private bool _CanAlwaysEditSource;
    private bool _SourceEditingEnabled;
    private bool _EnableBackgroundLayout;
    private bool _TrackChanges;
    private bool _TQAMode;
    /// <summary>
    /// When set, CanEdit refuses a caret that sits inside a delete revision.
    /// </summary>
    private bool _RevisionProtectionEnforced;
    private bool _DelayedSegmentActivation;

    public FrameworkEditControl(EditControlDisplaySettings editControlDisplaySettings, EditControlFontSizeSettings editControlFontSizeSettings, bool isSource)
        : base(editControlDisplaySettings, editControlFontSizeSettings)
    {
        _IsSource = isSource;
        TagPainter = new SimplePainter(editControlDisplaySettings);
    }

    #region Document

    public new virtual IFrameworkDocument Document
    {
        get { return _Document as IFrameworkDocument; }
        set
        {
            // The thread check runs before the base setter, so a call off the UI thread leaves the
            // current document in place.
            if (InvokeRequired)
            {
                throw new InvokeRequiredException("This method/property must be called on the UI thread.");
            }
            base.Document = value;
        }
    }

    IAbstractFrameworkDocument IAbstractFrameworkEditControl.Document
    {
        get { return _Document; }
        set
        {
            // Null passes the check and clears the document; any other value that is not an
            // IFrameworkDocument is rejected.
            if (value != null && !(value is IFrameworkDocument))
            {
                throw new ArgumentException(ResourceManagerAccess.GetString("FrameworkEditControl_InvalidDocumentTypeError"), "value");
            }
            // Goes through the typed setter, so the UI-thread check applies here as well.
            Document = (IFrameworkDocument)value;
        }
    }

    /// <summary>
    /// Also follows the bilingual document: changed segment or paragraph properties are drawn again.
    /// </summary>
    public override void ConnectEventHandlers()
    {
        base.ConnectEventHandlers();
        IFrameworkDocument document = Document;
        _ConnectedParent = document == null ? null : document.ParentDocument;
        if (_ConnectedParent != null)
        {
            // Both events share one handler that only invalidates, so any segment or
            // paragraph-unit property change repaints the whole control.
            _ConnectedParent.SegmentPropertiesChanged += Parent_PropertiesChanged;
            _ConnectedParent.ParagraphUnitPropertiesChanged += Parent_PropertiesChanged;
        }
    }

    public override void DisconnectEventHandlers()
    {
        // Clearing _ConnectedParent afterwards makes a repeated disconnect, or one without a prior
        // connect, skip the unsubscribing.
        base.DisconnectEventHandlers();
        if (_ConnectedParent != null)
        {
            _ConnectedParent.SegmentPropertiesChanged -= Parent_PropertiesChanged;
            _ConnectedParent.ParagraphUnitPropertiesChanged -= Parent_PropertiesChanged;
            _ConnectedParent = null;
        }
    }

    private void Parent_PropertiesChanged(object sender, EventArgs e)
    {
        Invalidate();
    }

    /// <summary>
    /// A row for each segment of each paragraph unit, or for the paragraph unit when it has none.
    /// </summary>
    protected override IEnumerable<KeyValuePair<IAbstractContentNode, IAbstractContentNode>> GetRowBounds()
    {
        // No document or no root container gives no rows at all.
        if (_Document == null || _Document.RootContainer == null)
        {
            yield break;
        }
        foreach (IAbstractNode node in _Document.RootContainer.FindAllNodes(node => node is IParagraphUnitContainerNode, true))
        {
            IParagraphUnitContainerNode paragraph = (IParagraphUnitContainerNode)node;
            // Example: a paragraph unit holding segments A and B yields the rows (A start, A end)
            // and (B start, B end), while one holding no segment yields a single row from its own
            // start node to its end node.
            List<IAbstractNode> segments = paragraph.FindAllNodes(child => child is ISegmentContainerNode, true);
            if (segments.Count == 0)
            {
                yield return new KeyValuePair<IAbstractContentNode, IAbstractContentNode>(paragraph.StartNode, paragraph.EndNode);
                continue;
            }
            foreach (IAbstractNode segment in segments)
            {
                IAbstractContainerNode container = (IAbstractContainerNode)segment;
                yield return new KeyValuePair<IAbstractContentNode, IAbstractContentNode>(container.StartNode, container.EndNode);
            }
        }
    }

    #endregion

    #region Modes

    /// <summary>
    /// How far the content is scrolled down, in pixels.
    /// </summary>
    public virtual int VerticalScrollOffset
    {
        get { return ScrollOffset; }
    }

    public virtual bool IsSource
    {
        get
        {
            IFrameworkDocument document = Document;
            // Once a document is attached its flag wins; the constructor's value applies only
            // while none is set.
            return document != null ? document.IsSource : _IsSource;
        }
    }

    public virtual bool CanAlwaysEditSource
    {
        get { return _CanAlwaysEditSource; }
        set { _CanAlwaysEditSource = value; }
    }

    /// <summary>
    /// Set by the side-by-side editor while source editing is on.
    /// </summary>
    internal bool SourceEditingEnabled
    {
        get { return _SourceEditingEnabled; }
        set { _SourceEditingEnabled = value; }
    }

    /// <summary>
    /// Layout runs on the control's thread whenever content changes; the setting is kept for callers that read it.
    /// </summary>
    public virtual bool EnableBackgroundLayout
    {
        get { return _EnableBackgroundLayout; }
        set { _EnableBackgroundLayout = value; }
    }

    public virtual bool MayHaveVScrollBar
    {
        get { return MayHaveScrollBar; }
        set { MayHaveScrollBar = value; }
    }

    public virtual bool ShowParagraphBoundaries
    {
        get { return ParagraphBoundariesShown; }
        set { ParagraphBoundariesShown = value; }
    }

    public virtual bool ShowRowBoundaries
    {
        get { return RowBoundariesShown; }
        set { RowBoundariesShown = value; }
    }

    public virtual bool ShadeRows
    {
        get { return RowsShaded; }
        set { RowsShaded = value; }
    }

    /// <summary>
    /// While on, typed text goes into insertions and deleted text is marked deleted.
    /// </summary>
    public virtual bool TrackChanges
    {
        get { return _TrackChanges; }
        set { _TrackChanges = value; }
    }

    /// <summary>
    /// Review mode: edits are tracked (as feedback) like tracked changes.
    /// </summary>
    public virtual bool TQAMode
    {
        get { return _TQAMode; }
        set { _TQAMode = value; }
    }

    /// <summary>
    /// Either tracked changes or review mode makes the base treat edits as tracked.
    /// </summary>
    protected override bool IsTrackingChanges
    {
        get { return _TrackChanges || _TQAMode; }
    }

    /// <summary>
    /// A source side is edited only when source editing is on or always allowed; with revision protection, text
    /// marked deleted is not edited.
    /// </summary>
    protected override bool CanEdit()
    {
        if (!base.CanEdit())
        {
            return false;
        }
        // The checks run in order: base permission, then the source-side lock, then revision
        // protection. For example, on the source side with both CanAlwaysEditSource and
        // SourceEditingEnabled false, editing is refused even when the base allows it.
        if (IsSource && !_CanAlwaysEditSource && !_SourceEditingEnabled)
        {
            return false;
        }
        // With protection on, only the caret's node (Selection.Upto) is tested against delete
        // revisions. With protection off, the test is skipped.
        return !_RevisionProtectionEnforced || !AbstractFrameworkDocument.IsInRevision(Selection.Upto.Node, RevisionType.Delete);
    }

    public virtual bool IsLockProtectionEnforced()
    {
        // Every edit is checked by the locked content protection, which nothing turns off.
        return true;
    }

    public virtual bool IsRevisionProtectionEnforced()
    {
        return _RevisionProtectionEnforced;
    }

    public virtual void SetRevisionProtectionEnforced(bool isEnforced)
    {
        _RevisionProtectionEnforced = isEnforced;
    }

    /// <summary>
    /// While on, a click in another row makes it active only when the mouse button is released.
    /// </summary>
    public virtual void SetDelayedSegmentActivation(bool on)
    {
        _DelayedSegmentActivation = on;
    }

    protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
    {
        base.OnMouseUp(e);
        // Activation runs after the base has handled the release, using the row that holds the
        // caret at that moment.
        if (_DelayedSegmentActivation)
        {
            SetActiveRow(FindRow(Selection.Upto));
        }
    }

    #endregion

    #region Commands

    public virtual void ApplyQuickTagToSelection(IQuickTag quickTag)
    {
        AbstractFrameworkDocument document = EditedDocument;
        if (document == null || !CanEdit())
        {
            return;
        }
        // The quick tag is applied to the document's active range, not to the selection, so the
        // active range is moved to the selection first.
        document.MoveActiveRange(Selection);
        ContentRange tagged = document.ApplyQuickTagToActiveRange(quickTag);
        // A null result means nothing was tagged, and the view is left where it is.
        if (tagged != null)
        {
            FollowActiveRange(document);
        }
    }

    public virtual void ApplyAllDocumentRevisions()
    {
        ResolveRevisions(null, true, "FrameworkEditControl_ApplyAllRevisions_Undo");
    }

    public virtual void RejectAllDocumentRevisions()
    {
        ResolveRevisions(null, false, "FrameworkEditControl_RejectAllRevisions_Undo");
    }

    public virtual void ApplyRevisionsAtSelection()
    {
        ResolveRevisions(new ContentRange(Selection), true, "FrameworkEditControl_ApplyRevision_Undo");
    }

    public virtual void RejectRevisionsAtSelection()
    {
        ResolveRevisions(new ContentRange(Selection), false, "FrameworkEditControl_RejectRevision_Undo");
    }

    /// <summary>
    /// A null range resolves every revision in the document. The accept flag chooses between
    /// accepting and rejecting, and nameKey is the resource key for the undo entry's name.
    /// </summary>
    private void ResolveRevisions(ContentRange range, bool accept, string nameKey)
    {
        AbstractFrameworkDocument document = EditedDocument;
        if (document == null || IsReadOnly)
        {
            return;
        }
        // The view follows the active range only when the document reports that something was
        // resolved.
        if (document.ResolveRevisions(range, accept, ResourceManagerAccess.GetString(nameKey)))
        {
            FollowActiveRange(document);
        }
    }

    /// <summary>
    /// Makes the selected content locked content (both ends of the selection in one container).
    /// </summary>
    public virtual void LockSelection()
    {
        AbstractFrameworkDocument document = EditedDocument;
        if (document == null || !CanEdit() || Selection.IsEmpty)
        {
            return;
        }
        // Locking while tracking changes throws instead of returning quietly like the other
        // refusals above.
        if (_TrackChanges)
        {
            throw new InvalidOperationException(ResourceManagerAccess.GetString("FrameworkEditControl_LockTrackChangesError"));
        }
        ContentRange range = new ContentRange(Selection);
        document.Edit(ResourceManagerAccess.GetString("FrameworkEditControl_LockContentUndo_Name"), command =>
        {
            FrameworkContainerNodeBase parent;
            int endIndex;
            // The end point is split first and kept as a node rather than an index, so the start
            // split that follows cannot shift it.
            document.SplitPoint(command, range.Last, out parent, out endIndex);
            AbstractNode end = parent.ChildAt(endIndex);
            FrameworkContainerNodeBase firstParent;
            int startIndex;
            document.SplitPoint(command, range.First, out firstParent, out startIndex);
            // When the two split points land in different containers, no lock is created. Both
            // ends of the selection must share one parent.
            if (firstParent != parent)
            {
                return;
            }
            LockedContentContainerNode locked = (LockedContentContainerNode)document.NodeFactory.CreateLockedContentContainer(document.PropertiesFactory.CreateLockedContentProperties(Garletor.FileTypeSupport.Framework.NativeApi.LockTypeFlags.Manual));
            // The locked container goes in at the start point, and the siblings after it are moved
            // in one by one until the end node or the parent's end node comes next. For example,
            // with children [S, a, b, c, E], start index 1 and end c, the lock goes before a, then
            // a and b move in and c stays outside.
            command.Insert(parent, startIndex, locked);
            while (locked.NextSibling != null && locked.NextSibling != end && locked.NextSibling != parent.EndNode)
            {
                // Each node is placed at the lock's ContentEndIndex, so the moved nodes keep their
                // original order inside it.
                command.Move((AbstractNode)locked.NextSibling, locked, locked.ContentEndIndex());
            }
            // The active range spans the whole new lock, and the FollowActiveRange call after the
            // edit brings the view there.
            document.RestoreActiveRange(new ContentRange(locked.StartNode, locked.EndNode));
        });
        FollowActiveRange(document);
    }

    /// <summary>
    /// Unlocks the locked content the selection touches: its content takes its place.
    /// </summary>
    public virtual void UnlockSelection()
    {
        AbstractFrameworkDocument document = EditedDocument;
        if (document == null || IsReadOnly)
        {
            return;
        }
        if (_TrackChanges)
        {
            throw new InvalidOperationException(ResourceManagerAccess.GetString("FrameworkEditControl_UnlockTrackChangesError"));
        }
        // The predicate accepts everything, so every locked container overlapping the selection is
        // unwrapped, including ones the selection only partly covers.
        List<LockedContentContainerNode> locked = ContainersTouching<LockedContentContainerNode>(new ContentRange(Selection), node => true);
        UnwrapContainers(document, locked, "FrameworkEditControl_UndoBuffer_UnlockSelection");
    }

    /// <summary>
    /// Drops trailing white space from the end of the selection.
    /// </summary>
    public virtual void TrimSelectionEnd()
    {
        if (!Selection.IsValid || Selection.IsEmpty)
        {
            return;
        }
        ContentRange range = new ContentRange(Selection);
        Position last = range.Last;
        while (true)
        {
            // Steps back one position at a time while the character just before the end is white
            // space. For example, in one text node "ab  " with the end at offset 4, offsets 3 and
            // 2 hold spaces and offset 1 holds 'b', so the end moves to offset 2.
            Position before = StepPosition(last, -1, false, true);
            ITextNode text = before == null ? null : before.Node as ITextNode;
            // The loop stops when there is no earlier position, when that position lies before the
            // selection start, when it is not in a text node, or when its character is not white
            // space.
            if (before == null || !before.IsAfter(range.First) && !before.Equals(range.First)
                || text == null || !char.IsWhiteSpace(text.Text.Properties.Text[(int)before.TextOffset]))
            {
                break;
            }
            last = before;
        }
        ((FrameworkSelection)Selection).SetRange(range.First, last);
    }

    public virtual bool IsLockedRange(ContentRange range)
    {
        if (range == null || !range.IsValid)
        {
            return false;
        }
        // Walks the content nodes from the range's first node to its last and checks every
        // ancestor of each. A locked content container or a read-only segment above any one of
        // them makes the whole range count as locked.
        for (IAbstractContentNode node = range.First.Node; node != null; node = ContentNodeIterator.GetNextContentNode(node))
        {
            for (IAbstractContainerNode parent = node.Parent; parent != null; parent = parent.Parent)
            {
                ISegmentContainerNode segment = parent as ISegmentContainerNode;
                if (parent is ILockedContentContainerNode || (segment != null && segment.IsReadOnly))
                {
                    return true;
                }
            }
            if (node == range.Last.Node)
            {
                break;
            }
        }
        return false;
    }

    /// <summary>
    /// Removes the tags in the range that can be hidden (their content stays), while hideable tags are hidden.
    /// </summary>
    public virtual void CleanHiddenTags(ContentRange range)
    {
        AbstractFrameworkDocument document = EditedDocument;
        // Does nothing unless hideable tags are currently hidden.
        if (document == null || !HideHideableTags)
        {
            return;
        }
        // A tag qualifies when its start tag properties exist and allow hiding. Overlapping the
        // range is enough; the tag need not lie inside it.
        List<TagPairContainerNode> hidden = ContainersTouching<TagPairContainerNode>(range, tag => tag.TagPair.StartTagProperties != null && tag.TagPair.StartTagProperties.CanHide);
        UnwrapContainers(document, hidden, "FrameworkEditControl_UndoBuffer_CleanHiddenTags");
    }

    public virtual void MergeIdenticalNeighboringTags(ContentRange range)
    {
        if (_Document != null && !IsReadOnly)
        {
            _Document.MergeIdenticalNeighboringTags(range);
        }
    }

    /// <summary>
    /// Removes the formatting tags the selection covers whole; their content stays.
    /// </summary>
    public virtual void RemoveFormattingFromSelection()
    {
        AbstractFrameworkDocument document = EditedDocument;
        if (document == null || !CanEdit() || Selection.IsEmpty)
        {
            return;
        }
        ContentRange range = new ContentRange(Selection);
        // Unlike unlocking, only tags lying wholly inside the selection are unwrapped: the start
        // not before its first position, the end not after its last, and with at least one
        // formatting item.
        List<TagPairContainerNode> formatting = ContainersTouching<TagPairContainerNode>(range, tag =>
            tag.TagPair.StartTagProperties != null && tag.TagPair.StartTagProperties.Formatting != null && tag.TagPair.StartTagProperties.Formatting.Count > 0
            && !new Position(tag.StartNode).IsBefore(range.First) && !new Position(tag.EndNode).IsAfter(range.Last));
        UnwrapContainers(document, formatting, "Commander_CommandName_InsertContent");
    }

    public virtual bool MoveEmptySelectionToSpanSurroundingWord()
    {
        if (!Selection.IsValid || !Selection.IsEmpty)
        {
            return false;
        }
        ITextNode text = Selection.Upto.Node as ITextNode;
        if (text == null)
        {
            return false;
        }
        string content = text.Text.Properties.Text;
        // Grows left and right from the caret over letters and digits. For example, in "foo bar" a
        // caret at offset 5 gives start 4 and end 7, selecting "bar"; a caret between two spaces
        // gives end equal to start and returns false.
        int start = (int)Selection.Upto.TextOffset;
        int end = start;
        while (start > 0 && char.IsLetterOrDigit(content[start - 1]))
        {
            start--;
        }
        while (end < content.Length && char.IsLetterOrDigit(content[end]))
        {
            end++;
        }
        if (end == start)
        {
            return false;
        }
        ((FrameworkSelection)Selection).SetRange(new Position(text, start), AbstractFrameworkDocument.PositionInText(text, end));
        return true;
    }

    public virtual void ExtendSelectionToPreviousRow()
    {
        IRowInfo row = Selection.UptoRow;
        IRowInfo previous = row == null ? null : row.PreviousVisibleRow;
        if (previous != null)
        {
            // Nothing happens when there is no current row or no previous visible row.
            Selection.MoveTo(previous.GetFirstContentPosition(), true);
        }
    }

    public virtual void ExtendSelectionToNextRow()
    {
        IRowInfo row = Selection.UptoRow;
        IRowInfo next = row == null ? null : row.NextVisibleRow;
        if (next != null)
        {
            // Moves toward the last content position of the next visible row, if there is one.
            Selection.MoveTo(next.GetLastContentPosition(), true);
        }
    }

    public virtual void DeleteToEndOfRow()
    {
        DeleteTo(RowEdge(Selection.Upto, true));
    }

    /// <summary>
    /// Deletes from the caret up to the next tag in the row, or to the row's end when there is none.
    /// </summary>
    public virtual void DeleteToNextTag()
    {
        Position upto = Selection.Upto;
        // Steps forward until it reaches a placeholder tag or a start or end node of a tag pair.
        // That position becomes the delete end; if none is met, the last position reached before
        // StepPosition returns null is used.
        for (Position next = StepPosition(upto, 1, false, true); next != null; next = StepPosition(next, 1, false, true))
        {
            upto = next;
            if (next.Node is IPlaceholderTagNode || (next.Node is IStartEndNode && next.Node.Parent is ITagPairContainerNode))
            {
                break;
            }
        }
        DeleteTo(upto);
    }

    /// <summary>
    /// Sets a paragraph's text direction; its rows are laid out from that side. Undo sets the old one back.
    /// </summary>
    public virtual void ChangeParagraphTextDirection(IParagraph paragraph, Direction textDirection)
    {
        // A null paragraph or an unchanged direction makes no change and adds no undo entry.
        if (paragraph == null || paragraph.TextDirection == textDirection)
        {
            return;
        }
        // The command changes the direction at once through Do. It is added to the undo buffer
        // only when a buffer exists; without one the change stays but cannot be undone.
        TextDirectionCommand command = new TextDirectionCommand(this, paragraph, textDirection);
        command.Do();
        if (_Document != null && _Document.UndoBuffer != null)
        {
            _Document.UndoBuffer.AddCommand(command);
        }
    }

    public virtual void RebuildRowStructure()
    {
        RedrawAfterContentChange();
    }

    /// <summary>
    /// Content changed by code rather than typing: it is laid out and drawn again.
    /// </summary>
    public virtual void NotifyAutomaticTextChange(string changedText)
    {
        RedrawAfterContentChange();
    }

    public virtual void SetHighlightedText(string text, bool caseSensitive, bool isRegularExpression)
    {
        // Null or empty text clears the highlight instead of building an empty pattern.
        if (string.IsNullOrEmpty(text))
        {
            RemoveFilteringHighlights();
            return;
        }
        // Plain text is escaped so that its characters match literally: "a.b" matches only "a.b",
        // while as a pattern it would also match "axb". A pattern that is not valid makes the
        // Regex constructor throw.
        RegexOptions options = caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase;
        HighlightedText = new Regex(isRegularExpression ? text : Regex.Escape(text), options);
    }

    public virtual void RemoveFilteringHighlights()
    {
        HighlightedText = null;
    }

    private List<T> ContainersTouching<T>(ContentRange range, Predicate<T> match) where T : FrameworkContainerNode
    {
        List<T> found = new List<T>();
        // Returns an empty list for a null range, an invalid range or no document.
        if (range == null || !range.IsValid || _Document == null)
        {
            return found;
        }
        foreach (IAbstractNode node in _Document.RootContainer.FindAllNodes(candidate => candidate is T, true))
        {
            T container = (T)node;
            Position start = new Position(container.StartNode);
            Position end = new Position(container.EndNode);
            // A container counts unless it ends before the range starts or starts after the range
            // ends, so one that only touches an end of the range is included. The match predicate
            // then filters further.
            if (!end.IsBefore(range.First) && !start.IsAfter(range.Last) && match(container))
            {
                found.Add(container);
            }
        }
        return found;
    }

    private void UnwrapContainers<T>(AbstractFrameworkDocument document, List<T> containers, string nameKey) where T : FrameworkContainerNode
    {
        if (containers.Count == 0)
        {
            return;
        }
        document.Edit(ResourceManagerAccess.GetString(nameKey), command =>
        {
            foreach (T container in containers)
            {
                FrameworkContainerNodeBase parent = container._ParentContainer;
                // A container that no longer has a parent is skipped.
                if (parent == null)
                {
                    continue;
                }
                // GetRange(1, Count - 2) leaves out the first and last children, which are the
                // container's start and end nodes, so only content moves. Each child goes to the
                // container's current index, which keeps the order: parent [x, C, y] with C
                // holding p and q becomes [x, p, C, y], then [x, p, q, C, y], and removing C
                // leaves [x, p, q, y].
                foreach (AbstractNode child in container._Children.GetRange(1, container._Children.Count - 2))
                {
                    command.Move(child, parent, parent.ChildIndex(container));
                }
                command.Remove(container);
            }
        });
        FollowActiveRange(document);
    }

    #endregion

    #region ISynchronizableLayout

    /// <summary>
    /// A synchronised row's height changed on the other side: the rows are put in place again.
    /// </summary>
    public virtual void ChangeRowHeight(ISynchronizableCell synchronizableCell, int height)
    {
        DocumentContentCell cell = synchronizableCell as DocumentContentCell;
        if (cell != null)
        {
            // Only a DocumentContentCell takes the other side's height, but the rows are
            // repositioned in either case.
            cell.SynchronizerRowHeight = height;
        }
        RepositionRows();
    }

    public virtual void Draw()
    {
        Invalidate();
    }

    public virtual void StructureChanged()
    {
        RedrawAfterContentChange();
    }

    #endregion

    /// <summary>
    /// Changes a paragraph's text direction, and back on undo.
    /// </summary>
    private class TextDirectionCommand : AbstractCollectiveUndoCommand
    {
        private readonly FrameworkEditControl _Control;
        private readonly IParagraph _Paragraph;
        private readonly Direction _NewDirection;
        private readonly Direction _OldDirection;

        public TextDirectionCommand(FrameworkEditControl control, IParagraph paragraph, Direction direction)
            : base(ResourceManagerAccess.GetString("ChangeParagraphTextDirectionCommand_Name"))
        {
            _Control = control;
            _Paragraph = paragraph;
            _NewDirection = direction;
            // The old direction is read at construction, before Do changes it, so that Undo can
            // restore it.
            _OldDirection = paragraph.TextDirection;
        }

        public override void Do()
        {
            _Paragraph.TextDirection = _NewDirection;
            // Rows are laid out again after each change because the direction decides which side
            // they are laid out from.
            _Control.LayoutRows();
        }

        public override void Undo()
        {
            _Paragraph.TextDirection = _OldDirection;
            _Control.LayoutRows();
        }
    }
}
