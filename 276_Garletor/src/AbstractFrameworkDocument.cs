using System;
using System.Collections.Generic;
using System.Text;
using Garletor.DesktopEditor.Control;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Framework.NativeApi;

/// <summary>
/// What the framework and segment documents share: the node tree under the root container, the active range
/// that edits apply to, the factories that make the markup, the undo buffer and the content events. Every edit
/// goes through <see cref="Edit"/>: it is done and recorded step by step, checked by the protection visitors
/// (locked segments and locked content are refused and the edit undone), added to the undo buffer and reported
/// with its operations.
/// </summary>
public abstract partial class AbstractFrameworkDocument : IAbstractFrameworkDocument, IDisposable
{
    protected ContentRange _ActiveRange;
    private DocumentContainerNode _RootContainer;
    private IDocumentItemFactory _ItemFactory;
    private IPropertiesFactory _PropertiesFactory;
    private IDocumentProperties _DocumentProperties;
    private FrameworkNodeFactory _NodeFactory;
    private readonly UndoBuffer _UndoBuffer = new UndoBuffer();
    private IUndoBuffer _ConnectedUndoBuffer;
    private bool _IsDirty;
    private bool _Disposed;

    protected AbstractFrameworkDocument()
    {
        vv_CreateComponents();
    }

    #region Events

    public event EventHandler<FrameworkDocumentContentChangedEventArgs> ContentChanged;

    private EventHandler<DocumentContentChangedEventArgs> _DocumentContentChanged;

    event EventHandler<DocumentContentChangedEventArgs> IDocument.ContentChanged
    {
        add { _DocumentContentChanged += value; }
        remove { _DocumentContentChanged -= value; }
    }

    public event EventHandler<EditOperationAbortedEventArgs> AfterEditOperationAborted;

    public event EventHandler<EditOperationCompletingEventArgs> EditOperationCompleting;

    public event EventHandler<EditOperationCompletingEventArgs> EditOperationStarting;

    #endregion

    #region Components

    /// <summary>
    /// Makes a new, empty root container and puts the active range at its start.
    /// </summary>
    protected internal virtual void vv_CreateComponents()
    {
        _RootContainer = new DocumentContainerNode(DocumentProperties);
        _ActiveRange = new ContentRange(new Position(_RootContainer.EndNode));
    }

    /// <summary>
    /// Follows the undo buffer: an edit added to it, undone or redone makes the document dirty.
    /// </summary>
    public virtual void ConnectEventHandlers()
    {
        _ConnectedUndoBuffer = UndoBuffer;
        if (_ConnectedUndoBuffer != null)
        {
            _ConnectedUndoBuffer.ContentChanged += UndoBuffer_ContentChanged;
        }
    }

    public virtual void DisconnectEventHandlers()
    {
        if (_ConnectedUndoBuffer != null)
        {
            _ConnectedUndoBuffer.ContentChanged -= UndoBuffer_ContentChanged;
            _ConnectedUndoBuffer = null;
        }
    }

    private void UndoBuffer_ContentChanged(object sender, UndoBufferContentChangedEventArgs e)
    {
        if (e.IsDocumentContentChanged)
        {
            IsDirty = true;
        }
    }

    internal DocumentContainerNode Root
    {
        get { return _RootContainer; }
    }

    /// <summary>
    /// Makes the document's nodes; its item and properties factories make their markup.
    /// </summary>
    internal FrameworkNodeFactory NodeFactory
    {
        get
        {
            if (_NodeFactory == null || _NodeFactory.ItemFactory != ItemFactory)
            {
                _NodeFactory = new FrameworkNodeFactory(ItemFactory, PropertiesFactory);
            }
            return _NodeFactory;
        }
    }

    #endregion

    #region Factories and properties

    public virtual IDocumentProperties CreateDocumentProperties()
    {
        return ItemFactory.CreateDocumentProperties();
    }

    public virtual IDocumentItemFactory CreateItemFactory()
    {
        return new DocumentItemFactory();
    }

    public virtual IPropertiesFactory CreatePropertiesFactory()
    {
        return ItemFactory.PropertiesFactory ?? new PropertiesFactory();
    }

    public virtual IDocumentItemFactory ItemFactory
    {
        get
        {
            if (_ItemFactory == null)
            {
                _ItemFactory = CreateItemFactory();
            }
            return _ItemFactory;
        }
        set
        {
            _ItemFactory = value;
        }
    }

    public virtual IPropertiesFactory PropertiesFactory
    {
        get
        {
            if (_PropertiesFactory == null)
            {
                _PropertiesFactory = CreatePropertiesFactory();
            }
            return _PropertiesFactory;
        }
        set
        {
            _PropertiesFactory = value;
        }
    }

    public virtual IDocumentProperties DocumentProperties
    {
        get
        {
            if (_DocumentProperties == null && _ItemFactory != null)
            {
                _DocumentProperties = CreateDocumentProperties();
            }
            return _DocumentProperties;
        }
        set
        {
            _DocumentProperties = value;
            if (_RootContainer != null)
            {
                _RootContainer.DocumentProperties = value;
            }
        }
    }

    #endregion

    #region IDocument

    public virtual ContentRange ActiveRange
    {
        get { return _ActiveRange; }
    }

    public virtual IDocumentContainerNode RootContainer
    {
        get { return _RootContainer; }
    }

    public virtual IAbstractContainerNode IDocument_RootContainer
    {
        get { return _RootContainer; }
    }

    IAbstractContainerNode IDocument.RootContainer
    {
        get { return IDocument_RootContainer; }
    }

    public virtual bool IsDirty
    {
        get { return _IsDirty; }
        set { _IsDirty = value; }
    }

    public virtual IUndoBuffer UndoBuffer
    {
        get { return _UndoBuffer; }
    }

    public virtual void MoveActiveRange(ContentRange range)
    {
        if (range == null)
        {
            throw new ArgumentNullException("range", ResourceManagerAccess.GetString("AbstractFrameworkDocument_RangeNull"));
        }
        if (!range.IsValid)
        {
            throw new ArgumentException(ResourceManagerAccess.GetString("AbstractFrameworkDocument_RangeInvalid"), "range");
        }
        _ActiveRange = (ContentRange)range.Clone();
    }

    public virtual void MoveActiveRange(IContentSelection selection)
    {
        if (selection == null)
        {
            throw new ArgumentNullException("selection", ResourceManagerAccess.GetString("AbstractFrameworkDocument_SelectionNull"));
        }
        MoveActiveRange(new ContentRange(selection));
    }

    /// <summary>
    /// Deletes the content of the active range; the active range becomes empty where the content was.
    /// </summary>
    public virtual void Delete()
    {
        Edit(ResourceManagerAccess.GetString("Commander_CommandName_Delete"), command =>
        {
            Position caret = DeleteRange(command, _ActiveRange.First, _ActiveRange.Last);
            _ActiveRange = new ContentRange(caret);
        });
    }

    /// <summary>
    /// Replaces the content of the active range with a copy of the fragment's content; the active range then
    /// covers what was inserted.
    /// </summary>
    public virtual void Replace(IDocumentFragment newContent)
    {
        FrameworkDocumentFragment fragment = newContent as FrameworkDocumentFragment;
        if (fragment == null && newContent is FrameworkDocumentFragmentProxyBase)
        {
            fragment = ((FrameworkDocumentFragmentProxyBase)newContent).Impl;
        }
        if (fragment == null)
        {
            throw new ArgumentException(ResourceManagerAccess.GetString("AbstractFrameworkDocument_Replace_WrongDocumentType"), "newContent");
        }
        Edit(ResourceManagerAccess.GetString("Commander_CommandName_InsertContent"), command =>
        {
            Position at = DeleteRange(command, _ActiveRange.First, _ActiveRange.Last);
            ContentRange inserted = InsertFragment(command, at, fragment);
            _ActiveRange = inserted;
        });
    }

    public virtual IDocumentFragment Copy()
    {
        return CopyInternal(false);
    }

    /// <summary>
    /// A fragment with a copy of the active range's content. Containers the range covers whole are copied with
    /// their content; of containers it only cuts through, the content it covers is copied.
    /// </summary>
    public virtual IDocumentFragment CopyInternal(bool extendSelectionToIncludeRevision)
    {
        ContentRange range = _ActiveRange;
        if (extendSelectionToIncludeRevision)
        {
            range = ExtendToRevisions(range);
        }
        IDocumentFragment fragment = CreateDocumentFragment();
        fragment.DocProperties = DocumentProperties;
        CopyRange(range.First, range.Last, fragment);
        return fragment;
    }

    /// <summary>
    /// The text of the active range. With writeSegmentsAsLineBreaks each paragraph unit and segment starts on a
    /// line of its own.
    /// </summary>
    public virtual string CopyAsText(bool writeSegmentsAsLineBreaks)
    {
        IDocumentFragment fragment = Copy();
        using (ClipboardTextAssembler assembler = new ClipboardTextAssembler(writeSegmentsAsLineBreaks))
        {
            foreach (IChangeableNode node in fragment)
            {
                node.AcceptNodeVisitor(assembler);
            }
            fragment.Dispose();
            return assembler.GetText();
        }
    }

    #endregion

    #region IAbstractFrameworkDocument

    public virtual IDocumentFragment CreateDocumentFragment()
    {
        return NodeFactory.CreateDocumentFragment();
    }

    /// <summary>
    /// Inserts a new segment after the given one (or at the active range when none is given), in the paragraph
    /// that holds it, with a copy of the given properties.
    /// </summary>
    public virtual void InsertSegment(ISegmentPairProperties segmentPairProperties, ISegmentContainerNode afterSegment)
    {
        Edit(ResourceManagerAccess.GetString("Commander_CommandName_InsertContent"), command =>
        {
            FrameworkContainerNodeBase parent;
            int index;
            AbstractNode after = afterSegment as AbstractNode;
            if (after != null && after._ParentContainer != null)
            {
                parent = after._ParentContainer;
                index = parent.ChildIndex(after) + 1;
            }
            else
            {
                Position at = DeleteRange(command, _ActiveRange.First, _ActiveRange.Last);
                InsertionPoint(at, out parent, out index);
            }
            AbstractNode segment = (AbstractNode)NodeFactory.CreateSegment((ISegmentPairProperties)segmentPairProperties.Clone());
            command.Insert(parent, index, segment);
            _ActiveRange = new ContentRange(new Position(((IAbstractContainerNode)segment).EndNode));
        });
    }

    /// <summary>
    /// The ranges of the markup in the range (tags, placeholders, comments, markers, revisions, locked content),
    /// each from its first content node to its last.
    /// </summary>
    public virtual List<ContentRange> GetMarkupDataRanges(ContentRange range)
    {
        List<ContentRange> ranges = new List<ContentRange>();
        if (range == null || !range.IsValid)
        {
            return ranges;
        }
        ContentNodeIterator iterator = new ContentNodeIterator(range.First.Node);
        do
        {
            IAbstractContentNode node = iterator.CurrentNode;
            if (new Position(node).IsAfter(range.Last))
            {
                break;
            }
            if (node is IPlaceholderNode && node is IMarkupDataNode)
            {
                ranges.Add(new ContentRange(node, node));
            }
            IStartEndNode startEnd = node as IStartEndNode;
            if (startEnd != null && startEnd.IsStart && IsMarkupContainer(startEnd.Parent))
            {
                ranges.Add(new ContentRange(startEnd.Parent.StartNode, startEnd.Parent.EndNode));
            }
        }
        while (iterator.Next());
        return ranges;
    }

    /// <summary>
    /// Joins tag pairs next to each other in the range that stand for the same tag (same tag id and content)
    /// into one, the second's content moving into the first.
    /// </summary>
    public virtual void MergeIdenticalNeighboringTags(ContentRange range)
    {
        if (range == null || !range.IsValid)
        {
            return;
        }
        Edit(ResourceManagerAccess.GetString("Commander_CommandName_InsertContent"), command =>
        {
            foreach (TagPairContainerNode first in TagPairsIn(range))
            {
                TagPairContainerNode second = first.NextSibling as TagPairContainerNode;
                if (first._ParentContainer == null || second == null || !SameTag(first.TagPair, second.TagPair))
                {
                    continue;
                }
                foreach (AbstractNode child in second._Children.GetRange(1, second._Children.Count - 2))
                {
                    command.Move(child, first, first.ContentEndIndex());
                }
                command.Remove(second);
            }
        });
    }

    /// <summary>
    /// The position nearest to a message's location: the start of its segment, or of its paragraph unit, or
    /// (neither given) the start of the document.
    /// </summary>
    public virtual Position GetNearestPosition(IMessageLocation messageLocation)
    {
        IAbstractContainerNode container = null;
        if (messageLocation != null && messageLocation.ParagrahUnitId.HasValue)
        {
            ParagraphUnitId paragraphUnitId = messageLocation.ParagrahUnitId.Value;
            container = (IAbstractContainerNode)_RootContainer.Find((INode node) =>
                node is IParagraphUnitContainerNode && ((IParagraphUnitContainerNode)node).ParagraphUnit.Properties.ParagraphUnitId.Equals(paragraphUnitId), true);
            if (container != null && messageLocation.SegmentId.HasValue)
            {
                SegmentId segmentId = messageLocation.SegmentId.Value;
                IAbstractContainerNode segment = (IAbstractContainerNode)container.Find((INode node) =>
                    node is ISegmentContainerNode && ((ISegmentContainerNode)node).Segment.Properties.Id.Equals(segmentId), true);
                if (segment != null)
                {
                    container = segment;
                }
            }
        }
        if (container == null)
        {
            container = _RootContainer;
        }
        IAbstractContentNode first = ContentNodeIterator.GetNextContentNode(container.StartNode);
        return new Position(first ?? container.EndNode);
    }

    /// <summary>
    /// Turns every ghost tag side back into a normal one.
    /// </summary>
    public virtual void RestoreGhostTags()
    {
        Edit(ResourceManagerAccess.GetString("Commander_CommandName_RestoreGhostTags"), command =>
        {
            foreach (IAbstractNode node in _RootContainer.FindAllNodes(node => node is FrameworkStartEndNode && ((FrameworkStartEndNode)node).IsGhost, true))
            {
                command.SetGhost((FrameworkStartEndNode)node, false);
            }
        });
    }

    #endregion

    #region Content events

    /// <summary>
    /// Reports a change of content to both the framework and the plain document handlers.
    /// </summary>
    protected void OnContentChanged(object sender, FrameworkDocumentContentChangedEventArgs args)
    {
        EventHandler<FrameworkDocumentContentChangedEventArgs> handler = ContentChanged;
        if (handler != null)
        {
            handler(sender, args);
        }
        EventHandler<DocumentContentChangedEventArgs> documentHandler = _DocumentContentChanged;
        if (documentHandler != null)
        {
            documentHandler(sender, args);
        }
    }

    /// <summary>
    /// Reports that the whole content changed (it was loaded, replaced or changed by undo or redo).
    /// </summary>
    internal void NotifyWholeContentChanged()
    {
        OnContentChanged(this, new FrameworkDocumentContentChangedEventArgs
        {
            AffectedRange = new ContentRange(_RootContainer.StartNode, _RootContainer.EndNode),
            Document = this,
            Operations = new List<IAbstractEditOperation>()
        });
    }

    #endregion

    #region Disposing

    protected virtual void Dispose(bool disposing)
    {
        if (_Disposed)
        {
            return;
        }
        _Disposed = true;
        if (disposing)
        {
            DisconnectEventHandlers();
            if (_RootContainer != null)
            {
                _RootContainer.Dispose();
            }
            if (_NodeFactory != null)
            {
                _NodeFactory.Dispose();
            }
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
