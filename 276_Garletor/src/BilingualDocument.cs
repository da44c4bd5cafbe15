/*
 * Keeps a source and a target framework document in step over one set of files and paragraph
 * units, and turns property and segment changes into undoable edits. Content is built in order:
 * BeginContent empties both trees and the undo history, AddFile and AddParagraphUnit append
 * mirrored containers that share the same file properties and paragraph unit objects, and
 * EndContent places the cursors and clears the dirty flag. Lookups go through the source tree
 * only, while structural edits (remove, merge, split) run on both trees inside one composite undo
 * operation. The v_ methods apply a property change, mark the document dirty and raise the
 * matching event.
 */
using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.Control;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

/// <summary>
/// A bilingual document as the editor holds it: its source and its target framework documents, both over the
/// same paragraph units (the source document's paragraphs are their source sides, the target document's their
/// target sides), with one undo buffer. Content comes in through <see cref="ContentInput"/>, whose writer builds
/// the two documents as paragraph units arrive, and goes out through <see cref="ContentOutput"/>, a parser that
/// hands the paragraph units on as they now are.
/// </summary>
public class BilingualDocument : IBilingualDocument
{
    /// <summary>
    /// Each paragraph unit appears once in each tree, and both containers wrap the same paragraph
    /// unit object.
    /// </summary>
    private readonly FrameworkDocument _Source;
    private readonly FrameworkDocument _Target;
    /// <summary>
    /// Flushed on BeginContent and on dispose; composite operations on it bracket the paired source
    /// and target edits.
    /// </summary>
    private readonly UndoBuffer _UndoBuffer = new UndoBuffer();
    /// <summary>
    /// Replaceable through ItemFactory; the default file properties made by AddParagraphUnit come
    /// from whichever factory is set at that time.
    /// </summary>
    private IDocumentItemFactory _ItemFactory = new DocumentItemFactory();
    private IDocumentProperties _DocumentProperties;
    private readonly IBilingualDocumentGenerator _ContentInput;
    private readonly BilingualDocumentParser _ContentOutput;
    /// <summary>
    /// Set by AddFile, cleared by EndFile and BeginContent; while null, the next AddParagraphUnit
    /// opens a file with default properties.
    /// </summary>
    private FileContainerNode _CurrentSourceFile;
    private FileContainerNode _CurrentTargetFile;
    /// <summary>
    /// Set by undo buffer content changes and by the v_ methods, and cleared by EndContent through
    /// IsDirty.
    /// </summary>
    private bool _IsDirty;
    private bool _Disposed;

    public BilingualDocument()
    {
        _DocumentProperties = _ItemFactory.CreateDocumentProperties();
        _Source = new FrameworkDocument(this);
        _Target = new FrameworkDocument(this);
        _Source.ConnectEventHandlers();
        _Target.ConnectEventHandlers();
        // Both documents report content changes through this object's ContentChanged, with this
        // object as sender.
        _Source.ContentChanged += Document_ContentChanged;
        _Target.ContentChanged += Document_ContentChanged;
        _UndoBuffer.ContentChanged += UndoBuffer_ContentChanged;
        _ContentInput = Module1.CreateBilingualDocumentGenerator();
        _ContentInput.Writer = new BilingualDocumentWriter(this);
        _ContentOutput = new BilingualDocumentParser(this);
    }

    #region Events

    public event EventHandler Disposing;

    public event EventHandler<FrameworkDocumentContentChangedEventArgs> ContentChanged;

    public event EventHandler<DocumentPropertiesChangedEventArgs> DocumentPropertiesChanged;

    public event EventHandler<FilePropertiesChangedEventArgs> FilePropertiesChanged;

    public event EventHandler<ParagraphUnitPropertiesChangedEventArgs> ParagraphUnitPropertiesChanged;

    public event EventHandler<SegmentPropertiesChangedEventArgs> SegmentPropertiesChanged;

    #endregion

    #region Properties

    public virtual IFrameworkDocument Source
    {
        get { return _Source; }
    }

    public virtual IFrameworkDocument Target
    {
        get { return _Target; }
    }

    public virtual IUndoBuffer UndoBuffer
    {
        get { return _UndoBuffer; }
    }

    public virtual bool IsDirty
    {
        get { return _IsDirty; }
        // Setting pushes the flag to both documents; the internal changes below set only the field
        // and leave the documents' flags as they were.
        set
        {
            _IsDirty = value;
            _Source.IsDirty = value;
            _Target.IsDirty = value;
        }
    }

    public virtual IDocumentProperties DocumentProperties
    {
        get { return _DocumentProperties; }
    }

    public virtual IBilingualDocumentGenerator ContentInput
    {
        get { return _ContentInput; }
    }

    public virtual IBilingualParser ContentOutput
    {
        get { return _ContentOutput; }
    }

    public virtual IDocumentItemFactory ItemFactory
    {
        get { return _ItemFactory; }
        // Swapping the factory does not replace the document properties already created from the
        // old one.
        set { _ItemFactory = value; }
    }

    public virtual IPropertiesFactory PropertiesFactory
    {
        get { return _ItemFactory.PropertiesFactory; }
    }

    #endregion

    #region Content

    /// <summary>
    /// Starts new content: both documents are emptied and take the document properties; the undo history goes.
    /// </summary>
    internal void BeginContent(IDocumentProperties documentProperties)
    {
        // A null argument keeps the current document properties.
        if (documentProperties != null)
        {
            SetDocumentProperties(documentProperties);
        }
        Clear(_Source);
        Clear(_Target);
        // Both trees are now empty, so the next paragraph unit must open a new file rather than
        // join a discarded container.
        _CurrentSourceFile = null;
        _CurrentTargetFile = null;
        // Drops undo steps recorded against the discarded content.
        _UndoBuffer.Flush();
    }

    private static void Clear(FrameworkDocument document)
    {
        document.Root.Clear();
        // After emptying, the active range goes to the root's end node, a position that still
        // exists.
        document.RestoreActiveRange(new ContentRange(new Position(document.Root.EndNode)));
    }

    internal void AddFile(IFileProperties fileProperties)
    {
        // Both containers hold the same file properties object, which lets v_ChangeFileProperties
        // find them by reference on each side.
        _CurrentSourceFile = new FileContainerNode(fileProperties);
        _CurrentTargetFile = new FileContainerNode(fileProperties);
        _Source.Root.AppendWrapped(_CurrentSourceFile);
        _Target.Root.AppendWrapped(_CurrentTargetFile);
    }

    internal void EndFile()
    {
        // Later paragraph units no longer join this file; without a new AddFile they go to a fresh
        // default file.
        _CurrentSourceFile = null;
        _CurrentTargetFile = null;
    }

    /// <summary>
    /// Adds a paragraph unit to the current file: its source paragraph to the source document, its target
    /// paragraph to the target document.
    /// </summary>
    internal void AddParagraphUnit(IParagraphUnit paragraphUnit)
    {
        if (_CurrentSourceFile == null)
        {
            AddFile(_ItemFactory.CreateFileProperties());
        }
        // A missing target is filled in on the given paragraph unit itself, so the target document
        // has a paragraph to wrap.
        if (paragraphUnit.Target == null)
        {
            paragraphUnit.Target = new Paragraph();
        }
        // Both containers wrap the same paragraph unit, so a property change made through one is
        // seen from the other and through Files.
        _CurrentSourceFile.AppendWrapped(_Source.NodeFactory.CreateParagraphUnit(paragraphUnit.Source, paragraphUnit));
        _CurrentTargetFile.AppendWrapped(_Target.NodeFactory.CreateParagraphUnit(paragraphUnit.Target, paragraphUnit));
    }

    /// <summary>
    /// Ends the content: both documents report it, their active ranges at their first segment.
    /// </summary>
    internal void EndContent()
    {
        foreach (FrameworkDocument document in new[] { _Source, _Target })
        {
            // The first content node after the root's start; with no content at all the range
            // falls back to the root's end node.
            IAbstractContentNode first = ContentNodeIterator.GetNextContentNode(document.Root.StartNode);
            document.RestoreActiveRange(new ContentRange(new Position(first ?? document.Root.EndNode)));
            document.NotifyWholeContentChanged();
        }
        // Set through the property, so both documents' flags clear too: freshly loaded content
        // counts as unchanged.
        IsDirty = false;
    }

    /// <summary>
    /// The files of the document, each with its paragraph units in order.
    /// </summary>
    internal IEnumerable<KeyValuePair<IFileProperties, List<IParagraphUnit>>> Files
    {
        // Lazy: the source tree is walked each time the sequence is enumerated, so it reflects the
        // current structure. Root children that are not files, and file children that are not
        // paragraph unit containers, are skipped.
        get
        {
            foreach (AbstractNode node in _Source.Root._Children)
            {
                FileContainerNode file = node as FileContainerNode;
                if (file == null)
                {
                    continue;
                }
                List<IParagraphUnit> paragraphUnits = new List<IParagraphUnit>();
                foreach (AbstractNode child in file._Children)
                {
                    ParagraphUnitContainerNode paragraph = child as ParagraphUnitContainerNode;
                    if (paragraph != null)
                    {
                        paragraphUnits.Add(paragraph.ParagraphUnit);
                    }
                }
                yield return new KeyValuePair<IFileProperties, List<IParagraphUnit>>(file.FileProperties, paragraphUnits);
            }
        }
    }

    private IParagraphUnit FindParagraphUnit(ParagraphUnitId paragraphUnitId)
    {
        // Only the source tree is searched; the target wraps the same paragraph unit objects.
        IParagraphUnitContainerNode paragraph = _Source.GetParagraph(paragraphUnitId);
        if (paragraph == null)
        {
            throw new ArgumentException(ResourceManagerAccess.GetString("BilingualDocument_NoParagraphIdError"), "paragraphUnitId");
        }
        return paragraph.ParagraphUnit;
    }

    private ISegmentPair FindSegmentPair(ParagraphUnitId paragraphUnitId, SegmentId segmentId)
    {
        ISegmentPair pair = FindParagraphUnit(paragraphUnitId).GetSegmentPair(segmentId);
        if (pair == null)
        {
            throw new ArgumentException(ResourceManagerAccess.GetString("BilingualDocument_NoSegmentPairError"), "segmentId");
        }
        return pair;
    }

    private void Document_ContentChanged(object sender, FrameworkDocumentContentChangedEventArgs e)
    {
        // The delegate is copied to a local so a handler removed between the check and the call
        // cannot leave a null to invoke.
        EventHandler<FrameworkDocumentContentChangedEventArgs> handler = ContentChanged;
        if (handler != null)
        {
            handler(this, e);
        }
    }

    private void UndoBuffer_ContentChanged(object sender, UndoBufferContentChangedEventArgs e)
    {
        // Only content changes set the flag, and only the field; clearing is left to IsDirty.
        if (e.IsDocumentContentChanged)
        {
            _IsDirty = true;
        }
    }

    #endregion

    #region Changing properties (through the undo commands)

    public virtual void UpdateParagraphUnitProperties(IParagraphUnitProperties properties)
    {
        // Found by the new properties' id; the unit's current properties go to the command as the
        // old ones.
        IParagraphUnit paragraphUnit = FindParagraphUnit(properties.ParagraphUnitId);
        Run(new ChangeParagraphUnitPropertiesCommand(ResourceManagerAccess.GetString("ChangeParagraphUnitPropertiesCommand_Name"), this, properties, paragraphUnit.Properties));
    }

    public virtual void UpdateDocumentProperties(IDocumentProperties properties)
    {
        Run(new ChangeDocumentPropertiesCommand(ResourceManagerAccess.GetString("BilingualDocument_UndoBuffer_DocumentProperties"), this, properties));
    }

    /// <summary>
    /// Replaces the properties of the file with the same id as the given properties (the only file when there is
    /// one).
    /// </summary>
    public virtual void UpdateFileProperties(IFileProperties properties)
    {
        IFileProperties old = null;
        foreach (KeyValuePair<IFileProperties, List<IParagraphUnit>> file in Files)
        {
            // The first file is taken as a fallback, then replaced by any later file whose file id
            // matches. With files A (id 1) and B (id 2), properties with id 2 pick B; with id 3
            // they pick A, since no later match replaces it.
            if (old == null || SameFile(file.Key, properties))
            {
                old = file.Key;
            }
        }
        // Only a document with no files throws here.
        if (old == null)
        {
            throw new ArgumentException(ResourceManagerAccess.GetString("BilingualDocument_NoFileIdError"), "properties");
        }
        Run(new ChangeFilePropertiesCommand(ResourceManagerAccess.GetString("ChangeFilePropertiesCommand_Name"), this, properties, old));
    }

    public virtual void UpdateSegmentProperties(ParagraphUnitId paragraphUnitId, ISegmentPairProperties properties)
    {
        ISegmentPair pair = FindSegmentPair(paragraphUnitId, properties.Id);
        Run(new ChangeSegmentPropertiesCommand(ResourceManagerAccess.GetString("ChangeSegmentPropertiesCommand_Name"), this, paragraphUnitId, properties, pair.Properties));
    }

    public virtual void LockSegment(ParagraphUnitId paragraphUnitId, SegmentId segmentId)
    {
        SetLocked(paragraphUnitId, segmentId, true, "ChangeSegmentLockCommand_Lock");
    }

    public virtual void UnlockSegment(ParagraphUnitId paragraphUnitId, SegmentId segmentId)
    {
        SetLocked(paragraphUnitId, segmentId, false, "ChangeSegmentLockCommand_Unlock");
    }

    private void SetLocked(ParagraphUnitId paragraphUnitId, SegmentId segmentId, bool isLocked, string commandName)
    {
        ISegmentPair pair = FindSegmentPair(paragraphUnitId, segmentId);
        // Cloned so the pair's current properties stay untouched and go to the command as the old
        // ones.
        ISegmentPairProperties properties = (ISegmentPairProperties)pair.Properties.Clone();
        properties.IsLocked = isLocked;
        Run(new ChangeSegmentPropertiesCommand(ResourceManagerAccess.GetString(commandName), this, paragraphUnitId, properties, pair.Properties));
    }

    /// <summary>
    /// Removes the segment pair's segments from the source and target paragraphs; their content stays in the
    /// paragraphs, where the segments were.
    /// </summary>
    public virtual void RemoveSegmentPair(ParagraphUnitId paragraphUnitId, ISegmentPairProperties segmentPairProperties)
    {
        // Called for its check alone: it throws if the pair is not in the source tree.
        FindSegmentPair(paragraphUnitId, segmentPairProperties.Id);
        string name = ResourceManagerAccess.GetString("BilingualDocument_UndoBuffer_DeleteSegment");
        // Both sides' edits form one composite operation, closed in finally even when an edit
        // throws.
        _UndoBuffer.BeginCompositeOperation(name);
        try
        {
            foreach (FrameworkDocument document in new[] { _Source, _Target })
            {
                SegmentContainerNode segment = (SegmentContainerNode)document.GetSegment(paragraphUnitId, segmentPairProperties.Id);
                // A side without this segment is left alone.
                if (segment == null)
                {
                    continue;
                }
                document.Edit(name, command =>
                {
                    FrameworkContainerNodeBase parent = segment._ParentContainer;
                    // GetRange returns a copy of every child but the first and the last, so the
                    // loop is not disturbed as they move. Each goes to the segment's current
                    // index, which shifts up after every move, so content lands in order before
                    // the segment: parent [X, S, Y] with S holding [first, a, b, last] becomes [X,
                    // a, b, S, Y], then [X, a, b, Y] once S is removed.
                    foreach (AbstractNode child in segment._Children.GetRange(1, segment._Children.Count - 2))
                    {
                        command.Move(child, parent, parent.ChildIndex(segment));
                    }
                    command.Remove(segment);
                });
            }
        }
        finally
        {
            _UndoBuffer.EndCompositeOperation();
        }
    }

    /// <summary>
    /// Merges segment pairs that follow each other in a paragraph unit into the first, as one edit: on each side what
    /// stands between the segments and the content of the others move into the first segment, and the others go.
    /// The segments of each side must be children of one container with no other segment between them.
    /// </summary>
    public virtual void MergeSegmentPairs(ParagraphUnitId paragraphUnitId, SegmentId[] segmentIds)
    {
        string name = ResourceManagerAccess.GetString("Commander_CommandName_InsertContent");
        // Both sides are checked before the composite operation opens, so bad ids throw before
        // anything changes.
        List<SegmentContainerNode>[] sides = { SegmentsToMerge(_Source, paragraphUnitId, segmentIds), SegmentsToMerge(_Target, paragraphUnitId, segmentIds) };
        FrameworkDocument[] documents = { _Source, _Target };
        _UndoBuffer.BeginCompositeOperation(name);
        try
        {
            for (int side = 0; side < 2; side++)
            {
                List<SegmentContainerNode> segments = sides[side];
                SegmentContainerNode first = segments[0];
                documents[side].Edit(name, command =>
                {
                    FrameworkContainerNodeBase parent = first._ParentContainer;
                    foreach (SegmentContainerNode next in segments.GetRange(1, segments.Count - 1))
                    {
                        // Nodes standing between first and next move into first at its content end
                        // until next directly follows first. Example: parent [S1, t, S2] with S1
                        // holding a and S2 holding b; t moves in, then b, then S2 is removed,
                        // leaving S1 with a, t, b. The loop ends only because SegmentsToMerge
                        // checked that next follows first in the same parent.
                        while (parent.ChildAt(parent.ChildIndex(first) + 1) != next)
                        {
                            command.Move(parent.ChildAt(parent.ChildIndex(first) + 1), first, first.ContentEndIndex());
                        }
                        foreach (AbstractNode child in next._Children.GetRange(1, next._Children.Count - 2))
                        {
                            command.Move(child, first, first.ContentEndIndex());
                        }
                        command.Remove(next);
                    }
                    // The cursor is left at the end of the merged segment.
                    documents[side].RestoreActiveRange(new ContentRange(new Position(first.EndNode)));
                });
            }
        }
        finally
        {
            _UndoBuffer.EndCompositeOperation();
        }
    }

    private static List<SegmentContainerNode> SegmentsToMerge(FrameworkDocument document, ParagraphUnitId paragraphUnitId, SegmentId[] segmentIds)
    {
        List<SegmentContainerNode> segments = new List<SegmentContainerNode>();
        foreach (SegmentId segmentId in segmentIds)
        {
            SegmentContainerNode segment = (SegmentContainerNode)document.GetSegment(paragraphUnitId, segmentId);
            if (segment == null)
            {
                throw new ArgumentException(ResourceManagerAccess.GetString("BilingualDocument_NoSegmentPairError"), "segmentIds");
            }
            // A read-only segment on either side stops the whole merge.
            if (segment.IsReadOnly)
            {
                throw new ArgumentException(ResourceManagerAccess.GetString("BilingualDocument_LockedSegmentError"), "segmentIds");
            }
            // From the second id on, each segment must sit after the previous one in the same
            // parent with no segment between; a repeated id gives equal indices and fails.
            if (segments.Count > 0)
            {
                SegmentContainerNode previous = segments[segments.Count - 1];
                FrameworkContainerNodeBase parent = previous._ParentContainer;
                int from = parent.ChildIndex(previous);
                int to = parent.ChildIndex(segment);
                if (segment._ParentContainer != parent || to <= from || parent._Children.GetRange(from + 1, to - from - 1).Exists(node => node is SegmentContainerNode))
                {
                    throw new ArgumentException(ResourceManagerAccess.GetString("BilingualDocument_NoSegmentIdError"), "segmentIds");
                }
            }
            segments.Add(segment);
        }
        // Fewer than two ids, an empty array included, leave nothing to merge.
        if (segments.Count < 2)
        {
            throw new ArgumentException(ResourceManagerAccess.GetString("BilingualDocument_NoSegmentIdError"), "segmentIds");
        }
        return segments;
    }

    /// <summary>
    /// Splits a segment pair in two, as one edit: the source segment at the position, which must be one in the
    /// segment's own content (not inside a tag pair of it) with content on both sides; the target's content stays in
    /// the first part. The first part keeps the pair's id; the second is a new pair with the given properties, after
    /// the first on each side.
    /// </summary>
    public virtual void SplitSegmentPair(ParagraphUnitId paragraphUnitId, SegmentId segmentId, Position sourcePosition, ISegmentPairProperties newSegmentPairProperties)
    {
        // Throws if the pair is missing before either tree is searched for its segments.
        FindSegmentPair(paragraphUnitId, segmentId);
        string name = ResourceManagerAccess.GetString("Commander_CommandName_SplitContainers");
        SegmentContainerNode source = (SegmentContainerNode)_Source.GetSegment(paragraphUnitId, segmentId);
        SegmentContainerNode target = (SegmentContainerNode)_Target.GetSegment(paragraphUnitId, segmentId);
        if (source.IsReadOnly)
        {
            throw new ArgumentException(ResourceManagerAccess.GetString("BilingualDocument_LockedSegmentError"), "segmentId");
        }
        // The target only has to exist; where it splits is fixed by Split.
        if (!IsSplitPoint(source, sourcePosition) || target == null)
        {
            throw new ArgumentException(ResourceManagerAccess.GetString("AbstractFrameworkDocument_RangeInvalid"), "sourcePosition");
        }
        _UndoBuffer.BeginCompositeOperation(name);
        try
        {
            Split(_Source, source, sourcePosition, newSegmentPairProperties, name);
            // A null position makes the target split at its content end, so its new second segment
            // starts empty and all target content stays in the first part.
            Split(_Target, target, null, newSegmentPairProperties, name);
        }
        finally
        {
            _UndoBuffer.EndCompositeOperation();
        }
    }

    private static bool IsSplitPoint(SegmentContainerNode segment, Position position)
    {
        // Without a valid position there is no split point.
        if (segment == null || position == null || !position.IsValid)
        {
            return false;
        }
        FrameworkContainerNodeBase parent;
        int index;
        AbstractFrameworkDocument.InsertionPoint(position, out parent, out index);
        // Inside a text node past its first character the split point has content before it in
        // that node.
        bool inText = position.Node is ITextNode && position.TextOffset > 0;
        // Otherwise the position must fall between the segment's own children, after index 1 and
        // before ContentEndIndex; a position in a nested container yields another parent and
        // fails. If children are [s, a, b, e] and ContentEndIndex is 3, only index 2, between a
        // and b, qualifies.
        return parent == segment && (inText || (index > 1 && index < segment.ContentEndIndex()));
    }

    private static void Split(FrameworkDocument document, SegmentContainerNode segment, Position position, ISegmentPairProperties properties, string name)
    {
        document.Edit(name, command =>
        {
            FrameworkContainerNodeBase parent;
            int index;
            if (position == null)
            {
                // Target side: starting at the content end, nothing moves.
                index = segment.ContentEndIndex();
            }
            else
            {
                // SplitPoint works out, within this command, the child index at which the position
                // divides the segment.
                document.SplitPoint(command, position, out parent, out index);
            }
            SegmentContainerNode second = new SegmentContainerNode(document.ItemFactory.CreateSegment(properties));
            // The new segment goes right after the original in the same parent.
            command.Insert(segment._ParentContainer, segment._ParentContainer.ChildIndex(segment) + 1, second);
            // Each move takes the child at index out of the segment, so ContentEndIndex drops by
            // one until it reaches index. E.g. children [s, a, b, c, e] split at 2: b moves, then
            // c, leaving a in the first part.
            while (index < segment.ContentEndIndex())
            {
                command.Move(segment.ChildAt(index), second, second.ContentEndIndex());
            }
            // The cursor goes to the first content of the new segment, or to its end when it is
            // empty, as on the target side.
            document.RestoreActiveRange(new ContentRange(new Position(ContentNodeIterator.GetNextContentNode(second.StartNode) ?? second.EndNode)));
        });
    }

    /// <summary>
    /// Applies a segment pair: the pair with the properties' id and origin loses its origin and takes the other
    /// properties.
    /// </summary>
    public virtual void ApplySegmentPair(ISegmentPairProperties segmentPairProperties)
    {
        // Every file and paragraph unit is searched, and only the first pair whose id and
        // translation origin both match is changed.
        foreach (KeyValuePair<IFileProperties, List<IParagraphUnit>> file in Files)
        {
            foreach (IParagraphUnit paragraphUnit in file.Value)
            {
                ISegmentPair pair = paragraphUnit.GetSegmentPair(segmentPairProperties.Id);
                // The static Equals counts two null origins as equal.
                if (pair == null || !Equals(pair.Properties.TranslationOrigin, segmentPairProperties.TranslationOrigin))
                {
                    continue;
                }
                ISegmentPairProperties applied = (ISegmentPairProperties)segmentPairProperties.Clone();
                // The applied properties carry no origin; the pair's current properties go to the
                // command as the old ones.
                applied.TranslationOrigin = null;
                Run(new ChangeSegmentPropertiesCommand(ResourceManagerAccess.GetString("BilingualDocument_UndoBuffer_ApplySegmentPair"), this, paragraphUnit.Properties.ParagraphUnitId, applied, pair.Properties));
                return;
            }
        }
        // Reached only when no pair matched.
        throw new ArgumentException(ResourceManagerAccess.GetString("BilingualDocument_NoSegmentPairError"), "segmentPairProperties");
    }

    private void Run(Garletor.DesktopEditor.EditorApi.Implementation.AbstractCollectiveUndoCommand command)
    {
        // If Do throws, the command is never added to the undo buffer.
        command.Do();
        _UndoBuffer.AddCommand(command);
    }

    internal void v_ChangeSegmentProperties(ParagraphUnitId paragraphUnitId, ISegmentPairProperties newProperties, ISegmentPairProperties oldProperties)
    {
        // Found by the new properties' id; throws if the pair is no longer there.
        FindSegmentPair(paragraphUnitId, newProperties.Id).Properties = newProperties;
        _IsDirty = true;
        EventHandler<SegmentPropertiesChangedEventArgs> handler = SegmentPropertiesChanged;
        if (handler != null)
        {
            handler(this, new SegmentPropertiesChangedEventArgs(paragraphUnitId, newProperties, oldProperties));
        }
    }

    internal void v_ChangeParagraphUnitProperties(IParagraphUnitProperties newProperties, IParagraphUnitProperties oldProperties)
    {
        // Found by the old properties' id, so a different id in newProperties does not redirect
        // the lookup.
        FindParagraphUnit(oldProperties.ParagraphUnitId).Properties = newProperties;
        _IsDirty = true;
        EventHandler<ParagraphUnitPropertiesChangedEventArgs> handler = ParagraphUnitPropertiesChanged;
        if (handler != null)
        {
            handler(this, new ParagraphUnitPropertiesChangedEventArgs(newProperties, oldProperties));
        }
    }

    internal void v_ChangeDocumentProperties(IDocumentProperties newProperties, IDocumentProperties oldProperties)
    {
        SetDocumentProperties(newProperties);
        _IsDirty = true;
        EventHandler<DocumentPropertiesChangedEventArgs> handler = DocumentPropertiesChanged;
        if (handler != null)
        {
            handler(this, new DocumentPropertiesChangedEventArgs(newProperties, oldProperties));
        }
    }

    internal void v_ChangeFileProperties(IFileProperties newProperties, IFileProperties oldProperties)
    {
        foreach (FrameworkDocument document in new[] { _Source, _Target })
        {
            foreach (AbstractNode node in document.Root._Children)
            {
                FileContainerNode file = node as FileContainerNode;
                // Matched by reference; since AddFile gives both containers one properties object,
                // a single call updates the file in the source and the target.
                if (file != null && ReferenceEquals(file.FileProperties, oldProperties))
                {
                    file.FileProperties = newProperties;
                }
            }
        }
        _IsDirty = true;
        EventHandler<FilePropertiesChangedEventArgs> handler = FilePropertiesChanged;
        if (handler != null)
        {
            handler(this, new FilePropertiesChangedEventArgs(newProperties, oldProperties));
        }
    }

    private void SetDocumentProperties(IDocumentProperties documentProperties)
    {
        _DocumentProperties = documentProperties;
        // Both roots hold the same properties object as this document.
        _Source.Root.DocumentProperties = documentProperties;
        _Target.Root.DocumentProperties = documentProperties;
    }

    private static bool SameFile(IFileProperties file, IFileProperties other)
    {
        // Without conversion properties on either side there is no file id to compare, so the
        // files never count as the same.
        if (file.FileConversionProperties == null || other.FileConversionProperties == null)
        {
            return false;
        }
        return Equals(file.FileConversionProperties.FileId, other.FileConversionProperties.FileId);
    }

    #endregion

    #region Disposing

    protected virtual void Dispose(bool disposing)
    {
        // A second call returns at once; the flag is set before anything else, so a Disposing
        // handler that calls Dispose again does nothing. With disposing false only the flag is
        // set.
        if (_Disposed)
        {
            return;
        }
        _Disposed = true;
        if (disposing)
        {
            // Listeners hear Disposing while both documents are intact and still hooked up.
            EventHandler handler = Disposing;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            _Source.ContentChanged -= Document_ContentChanged;
            _Target.ContentChanged -= Document_ContentChanged;
            _UndoBuffer.ContentChanged -= UndoBuffer_ContentChanged;
            // Undo history is dropped before the documents are disposed.
            _UndoBuffer.Flush();
            _Source.Dispose();
            _Target.Dispose();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
