using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.Control;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

/// <summary>
/// The edits: typing, deleting, inserting fragments and copying, on positions of the document's tree. A position
/// is before a content node (a text node's position also names a character in it), so text typed at a position
/// goes before that node: into the text node at the offset, or at the end of a text node just before it, or in a
/// new text node.
/// </summary>
public abstract partial class AbstractFrameworkDocument
{
    /// <summary>
    /// Makes an edit: the change is done and recorded, checked by the protection visitors, added to the undo
    /// buffer and reported. Returns false when the protection refused it; it is then undone and
    /// AfterEditOperationAborted is raised with the reason.
    /// </summary>
    internal bool Edit(string name, Action<EditCommand> change)
    {
        EditCommand command = new EditCommand(this, name);
        EventHandler<EditOperationCompletingEventArgs> starting = EditOperationStarting;
        if (starting != null)
        {
            starting(this, new EditOperationCompletingEventArgs { Document = this, Name = name, Operations = command.Operations });
        }
        change(command);
        if (command.IsEmpty)
        {
            return true;
        }
        try
        {
            LockedContentProtectionVisitor protection = new LockedContentProtectionVisitor();
            foreach (IAbstractEditOperation operation in command.Operations)
            {
                operation.AcceptVisitor(protection);
            }
            protection.Evaluate();
        }
        catch (InvalidEditOperationException refused)
        {
            command.Revert();
            EventHandler<EditOperationAbortedEventArgs> aborted = AfterEditOperationAborted;
            if (aborted != null)
            {
                aborted(this, new EditOperationAbortedEventArgs(refused.Title, refused.Message) { Document = this });
            }
            return false;
        }
        command.Completed();
        EventHandler<EditOperationCompletingEventArgs> completing = EditOperationCompleting;
        if (completing != null)
        {
            completing(this, new EditOperationCompletingEventArgs { Document = this, Name = name, Operations = command.Operations });
        }
        UndoBuffer.AddCommand(command);
        IsDirty = true;
        OnContentChanged(this, new FrameworkDocumentContentChangedEventArgs
        {
            AffectedRange = (ContentRange)_ActiveRange.Clone(),
            Document = this,
            Operations = command.Operations
        });
        return true;
    }

    internal void RestoreActiveRange(ContentRange range)
    {
        _ActiveRange = (ContentRange)range.Clone();
    }

    /// <summary>
    /// Types text over the active range: its content is replaced (in overwrite mode, as many characters after it
    /// as are typed), and the active range becomes empty after the typed text. With trackChanges the typed text
    /// goes into an insertion and what it replaces is marked deleted.
    /// </summary>
    internal bool TypeText(string text, bool overwrite, bool trackChanges)
    {
        return Edit(ResourceManagerAccess.GetString("Commander_CommandName_TypeText"), command =>
        {
            Position first = _ActiveRange.First;
            Position last = _ActiveRange.Last;
            if (overwrite && first.Equals(last))
            {
                last = PositionAfterCharacters(first, text.Length);
            }
            Position at = DeleteRange(command, first, last, trackChanges);
            Position caret = InsertText(command, at, text, trackChanges);
            _ActiveRange = new ContentRange(caret);
        });
    }

    /// <summary>
    /// Deletes the active range; with trackChanges its text is marked deleted instead.
    /// </summary>
    internal bool DeleteActiveRange(bool trackChanges)
    {
        return Edit(ResourceManagerAccess.GetString("Commander_CommandName_Delete"), command =>
        {
            Position caret = DeleteRange(command, _ActiveRange.First, _ActiveRange.Last, trackChanges);
            _ActiveRange = new ContentRange(caret);
        });
    }

    /// <summary>
    /// The position the given number of characters after a position, within its text node.
    /// </summary>
    private static Position PositionAfterCharacters(Position position, int count)
    {
        ITextNode text = position.Node as ITextNode;
        if (text == null)
        {
            return position;
        }
        return PositionInText(text, position.TextOffset + count);
    }

    /// <summary>
    /// The position at an offset of a text node; the offset just past its text is the position of the content
    /// node after it.
    /// </summary>
    internal static Position PositionInText(ITextNode text, long offset)
    {
        int length = text.Text.Properties.Text.Length;
        if (offset < length)
        {
            return new Position(text, offset);
        }
        IAbstractContentNode next = ContentNodeIterator.GetNextContentNode(text);
        return next != null ? new Position(next) : new Position(text, Math.Max(0, length - 1));
    }

    /// <summary>
    /// Inserts text at a position and returns the position after it.
    /// </summary>
    internal Position InsertText(EditCommand command, Position at, string text, bool trackChanges)
    {
        if (string.IsNullOrEmpty(text))
        {
            return at;
        }
        FrameworkTextNode textNode = at.Node as FrameworkTextNode;
        if (trackChanges && !IsInRevision(at.Node, RevisionType.Insert))
        {
            FrameworkContainerNodeBase parent;
            int index;
            SplitPoint(command, at, out parent, out index);
            RevisionMarkerContainerNode previousInsertion = parent.ChildAt(index - 1) as RevisionMarkerContainerNode;
            if (previousInsertion != null && previousInsertion.RevisionMarker.Properties.RevisionType == RevisionType.Insert)
            {
                // Typing on after an insertion goes on in it.
                return InsertText(command, new Position(previousInsertion.EndNode), text, false);
            }
            AbstractNode revision = (AbstractNode)NodeFactory.CreateRevision(PropertiesFactory.CreateRevisionProperties(RevisionType.Insert));
            AbstractNode inserted = (AbstractNode)NodeFactory.CreateText(text);
            ((FrameworkContainerNodeBase)revision).InsertChild(((FrameworkContainerNodeBase)revision).ContentEndIndex(), inserted);
            command.Insert(parent, index, revision);
            IAbstractContentNode after = ContentNodeIterator.GetNextContentNode(((IAbstractContainerNode)revision).EndNode);
            return new Position(after ?? ((IAbstractContainerNode)revision).EndNode);
        }
        if (textNode != null)
        {
            string current = textNode.Text.Properties.Text;
            command.ChangeText(textNode, current.Insert((int)at.TextOffset, text));
            return PositionInText(textNode, at.TextOffset + text.Length);
        }
        FrameworkContainerNodeBase container;
        int insertAt;
        InsertionPoint(at, out container, out insertAt);
        FrameworkTextNode previous = container.ChildAt(insertAt - 1) as FrameworkTextNode;
        if (previous != null)
        {
            command.ChangeText(previous, previous.Text.Properties.Text + text);
            return at;
        }
        command.Insert(container, insertAt, (AbstractNode)NodeFactory.CreateText(text));
        return at;
    }

    /// <summary>
    /// Where content inserted at a position goes, without splitting a text node: before the position's node in
    /// its container, or, for a container's start node, before the container.
    /// </summary>
    internal static void InsertionPoint(Position at, out FrameworkContainerNodeBase parent, out int index)
    {
        AbstractNode node = (AbstractNode)at.Node;
        IStartEndNode startEnd = node as IStartEndNode;
        if (startEnd != null && startEnd.IsStart && node._ParentContainer._ParentContainer != null)
        {
            AbstractNode container = node._ParentContainer;
            parent = container._ParentContainer;
            index = parent.ChildIndex(container);
            return;
        }
        parent = node._ParentContainer;
        index = parent.ChildIndex(node);
    }

    /// <summary>
    /// Where content inserted at a position goes; a position inside a text node splits it there.
    /// </summary>
    internal void SplitPoint(EditCommand command, Position at, out FrameworkContainerNodeBase parent, out int index)
    {
        FrameworkTextNode textNode = at.Node as FrameworkTextNode;
        if (textNode != null && at.TextOffset > 0)
        {
            string text = textNode.Text.Properties.Text;
            parent = textNode._ParentContainer;
            index = parent.ChildIndex(textNode) + 1;
            command.ChangeText(textNode, text.Substring(0, (int)at.TextOffset));
            command.Insert(parent, index, (AbstractNode)NodeFactory.CreateText(text.Substring((int)at.TextOffset)));
            return;
        }
        InsertionPoint(at, out parent, out index);
    }

    /// <summary>
    /// Deletes the content from first up to last and returns the position where it was. Text is cut at the
    /// range's ends; placeholders and markup containers the range covers whole go; the start and end nodes of
    /// containers it only cuts through stay, as do segments and paragraphs.
    /// </summary>
    internal Position DeleteRange(EditCommand command, Position first, Position last)
    {
        return DeleteRange(command, first, last, false);
    }

    internal Position DeleteRange(EditCommand command, Position first, Position last, bool trackChanges)
    {
        if (first == null || last == null || !first.IsValid || !last.IsValid || first.CompareTo(last) >= 0)
        {
            return first;
        }
        if (trackChanges)
        {
            return MarkRangeDeleted(command, first, last);
        }
        if (first.Node == last.Node)
        {
            FrameworkTextNode text = (FrameworkTextNode)first.Node;
            string content = text.Text.Properties.Text;
            command.ChangeText(text, content.Remove((int)first.TextOffset, (int)(last.TextOffset - first.TextOffset)));
            return PositionInText(text, first.TextOffset);
        }

        List<AbstractNode> covered = CoveredNodes(first, last);
        FrameworkTextNode lastText = last.Node as FrameworkTextNode;
        if (lastText != null && last.TextOffset > 0)
        {
            command.ChangeText(lastText, lastText.Text.Properties.Text.Substring((int)last.TextOffset));
        }
        HashSet<AbstractNode> coveredSet = new HashSet<AbstractNode>(covered);
        AbstractNode skipUntil = null;
        for (int i = 0; i < covered.Count; i++)
        {
            AbstractNode node = covered[i];
            if (skipUntil != null)
            {
                // The content of a container that went with it.
                if (node == skipUntil)
                {
                    skipUntil = null;
                }
                continue;
            }
            FrameworkTextNode text = node as FrameworkTextNode;
            if (i == 0 && text != null && first.TextOffset > 0)
            {
                command.ChangeText(text, text.Text.Properties.Text.Substring(0, (int)first.TextOffset));
                continue;
            }
            if (text != null || node is AbstractPlaceholderNode || node is BookmarkNode)
            {
                command.Remove(node);
                continue;
            }
            IStartEndNode startEnd = node as IStartEndNode;
            if (startEnd != null && startEnd.IsStart && IsRemovableContainer(node._ParentContainer)
                && coveredSet.Contains((AbstractNode)node._ParentContainer.EndNode))
            {
                skipUntil = (AbstractNode)node._ParentContainer.EndNode;
                command.Remove(node._ParentContainer);
            }
        }
        return new Position(last.Node);
    }

    /// <summary>
    /// Marks the text from first up to last deleted: each run of it not already in a revision goes into a
    /// deletion; text inserted with track changes is really deleted. Returns the position after the range.
    /// </summary>
    private Position MarkRangeDeleted(EditCommand command, Position first, Position last)
    {
        FrameworkContainerNodeBase parent;
        int index;
        if (last.Node is FrameworkTextNode && last.TextOffset > 0)
        {
            SplitPoint(command, last, out parent, out index);
            last = new Position((IAbstractContentNode)parent.ChildAt(index));
        }
        if (first.Node is FrameworkTextNode && first.TextOffset > 0)
        {
            SplitPoint(command, first, out parent, out index);
            first = new Position((IAbstractContentNode)parent.ChildAt(index));
        }
        foreach (AbstractNode node in CoveredNodes(first, last))
        {
            FrameworkTextNode text = node as FrameworkTextNode;
            if (text == null || text._ParentContainer == null)
            {
                continue;
            }
            if (IsInRevision(text, RevisionType.Insert))
            {
                command.Remove(text);
                continue;
            }
            if (IsInRevision(text, RevisionType.Delete))
            {
                continue;
            }
            FrameworkContainerNodeBase container = text._ParentContainer;
            int at = container.ChildIndex(text);
            AbstractNode revision = (AbstractNode)NodeFactory.CreateRevision(PropertiesFactory.CreateRevisionProperties(RevisionType.Delete));
            command.Insert(container, at, revision);
            command.Move(text, (FrameworkContainerNodeBase)revision, ((FrameworkContainerNodeBase)revision).ContentEndIndex());
        }
        return last.IsValid ? last : first;
    }

    /// <summary>
    /// The content nodes from first's node up to, not including, last's node.
    /// </summary>
    private static List<AbstractNode> CoveredNodes(Position first, Position last)
    {
        List<AbstractNode> covered = new List<AbstractNode>();
        for (IAbstractContentNode node = first.Node; node != null && node != last.Node; node = ContentNodeIterator.GetNextContentNode(node))
        {
            covered.Add((AbstractNode)node);
        }
        return covered;
    }

    private static bool IsRemovableContainer(FrameworkContainerNodeBase container)
    {
        return container is TagPairContainerNode || container is CommentContainerNode || container is RevisionMarkerContainerNode
               || container is LockedContentContainerNode || container is MarkerContainerNode;
    }

    private static bool IsMarkupContainer(IAbstractContainerNode container)
    {
        return container is IMarkupDataNode && !(container is ISegmentContainerNode);
    }

    internal static bool IsInRevision(IAbstractNode node, RevisionType type)
    {
        for (IAbstractContainerNode parent = node.Parent; parent != null; parent = parent.Parent)
        {
            IRevisionMarkerContainerNode revision = parent as IRevisionMarkerContainerNode;
            if (revision != null && revision.RevisionMarker.Properties.RevisionType == type)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Inserts copies of a fragment's content at a position and returns the range they take.
    /// </summary>
    internal ContentRange InsertFragment(EditCommand command, Position at, FrameworkDocumentFragment fragment)
    {
        FrameworkContainerNodeBase parent;
        int index;
        SplitPoint(command, at, out parent, out index);
        IAbstractContentNode firstInserted = null;
        foreach (AbstractNode child in fragment._Children.GetRange(1, fragment._Children.Count - 2))
        {
            AbstractNode copy = CopyNode(child);
            command.Insert(parent, index++, copy);
            if (firstInserted == null)
            {
                firstInserted = copy as IAbstractContentNode ?? ((IAbstractContainerNode)copy).StartNode;
            }
        }
        AbstractNode after = parent.ChildAt(index);
        IAbstractContentNode end = after as IAbstractContentNode ?? (after != null ? ((IAbstractContainerNode)after).StartNode : null);
        Position upto = new Position(end ?? parent.EndNode);
        return new ContentRange(firstInserted != null ? new Position(firstInserted) : upto, upto);
    }

    /// <summary>
    /// A new node over a copy of a node's markup; a bookmark is copied as a new bookmark.
    /// </summary>
    private static AbstractNode CopyNode(AbstractNode node)
    {
        IMarkupDataNode markup = node as IMarkupDataNode;
        if (markup != null && markup.Item != null)
        {
            return FrameworkNodeFactory.Wrap((IAbstractMarkupData)markup.Item.Clone());
        }
        return new BookmarkNode();
    }

    /// <summary>
    /// Copies the content from first up to last into the fragment: text cut at the range's ends, and the
    /// placeholders and containers the range covers whole; of the containers it cuts through, only the content.
    /// </summary>
    internal static void CopyRange(Position first, Position last, IDocumentFragment fragment)
    {
        if (first == null || last == null || !first.IsValid || !last.IsValid || first.CompareTo(last) >= 0)
        {
            return;
        }
        INodeFactory factory = fragment.NodeFactory;
        if (first.Node == last.Node)
        {
            string text = ((ITextNode)first.Node).Text.Properties.Text;
            fragment.Add(factory.CreateText(text.Substring((int)first.TextOffset, (int)(last.TextOffset - first.TextOffset))));
            return;
        }
        List<AbstractNode> covered = CoveredNodes(first, last);
        HashSet<AbstractNode> coveredSet = new HashSet<AbstractNode>(covered);
        Garletor.DesktopEditor.EditorApi.Implementation.CopyFragmentVisitor copier = new Garletor.DesktopEditor.EditorApi.Implementation.CopyFragmentVisitor(fragment);
        AbstractNode skipUntil = null;
        for (int i = 0; i < covered.Count; i++)
        {
            AbstractNode node = covered[i];
            if (skipUntil != null)
            {
                if (node == skipUntil)
                {
                    skipUntil = null;
                }
                continue;
            }
            ITextNode text = node as ITextNode;
            if (text != null)
            {
                string content = text.Text.Properties.Text;
                fragment.Add(factory.CreateText(i == 0 ? content.Substring((int)first.TextOffset) : content));
                continue;
            }
            IStartEndNode startEnd = node as IStartEndNode;
            if (startEnd != null)
            {
                AbstractNode end = (AbstractNode)node._ParentContainer.EndNode;
                if (startEnd.IsStart && IsRemovableContainer(node._ParentContainer) && coveredSet.Contains(end))
                {
                    ((INode)node._ParentContainer).AcceptNodeVisitor(copier);
                    skipUntil = end;
                }
                continue;
            }
            ((INode)node).AcceptNodeVisitor(copier);
        }
        ITextNode lastText = last.Node as ITextNode;
        if (lastText != null && last.TextOffset > 0)
        {
            fragment.Add(factory.CreateText(lastText.Text.Properties.Text.Substring(0, (int)last.TextOffset)));
        }
    }

    /// <summary>
    /// The range widened so that it does not cut through a revision.
    /// </summary>
    private static ContentRange ExtendToRevisions(ContentRange range)
    {
        Position first = range.First;
        Position last = range.Last;
        IRevisionMarkerContainerNode firstRevision = RevisionOf(first.Node);
        if (firstRevision != null)
        {
            first = new Position(firstRevision.StartNode);
        }
        IRevisionMarkerContainerNode lastRevision = RevisionOf(last.Node);
        if (lastRevision != null)
        {
            IAbstractContentNode after = ContentNodeIterator.GetNextContentNode(lastRevision.EndNode);
            last = new Position(after ?? lastRevision.EndNode);
        }
        return new ContentRange(first, last);
    }

    private static IRevisionMarkerContainerNode RevisionOf(IAbstractNode node)
    {
        for (IAbstractContainerNode parent = node.Parent; parent != null; parent = parent.Parent)
        {
            IRevisionMarkerContainerNode revision = parent as IRevisionMarkerContainerNode;
            if (revision != null)
            {
                return revision;
            }
        }
        return null;
    }

    private IEnumerable<TagPairContainerNode> TagPairsIn(ContentRange range)
    {
        List<TagPairContainerNode> tagPairs = new List<TagPairContainerNode>();
        foreach (AbstractNode node in CoveredNodes(range.First, range.Last))
        {
            IStartEndNode startEnd = node as IStartEndNode;
            TagPairContainerNode tagPair = node._ParentContainer as TagPairContainerNode;
            if (startEnd != null && startEnd.IsStart && tagPair != null)
            {
                tagPairs.Add(tagPair);
            }
        }
        return tagPairs;
    }

    private static bool SameTag(ITagPair first, ITagPair second)
    {
        return first.StartTagProperties.TagId.Equals(second.StartTagProperties.TagId)
               && first.StartTagProperties.TagContent == second.StartTagProperties.TagContent
               && first.EndTagProperties.TagContent == second.EndTagProperties.TagContent;
    }

    /// <summary>
    /// Accepts or rejects the revisions in the range (all of them with a null range). An accepted insertion and a
    /// rejected deletion keep their content, which takes the revision's place; an accepted deletion and a rejected
    /// insertion go with their content. Comments in feedback are kept either way.
    /// </summary>
    internal bool ResolveRevisions(ContentRange range, bool accept, string name)
    {
        List<IAbstractNode> revisions = Root.FindAllNodes(node => node is RevisionMarkerContainerNode, true);
        return Edit(name, command =>
        {
            foreach (RevisionMarkerContainerNode revision in revisions)
            {
                if (revision._ParentContainer == null || (range != null && !Touches(revision, range)))
                {
                    continue;
                }
                RevisionType type = revision.RevisionMarker.Properties.RevisionType;
                bool removed = type == RevisionType.Delete || type == RevisionType.FeedbackDeleted;
                bool added = type == RevisionType.Insert || type == RevisionType.FeedbackAdded;
                bool keepContent = accept ? !removed : !added;
                if (keepContent)
                {
                    FrameworkContainerNodeBase parent = revision._ParentContainer;
                    foreach (AbstractNode child in revision._Children.GetRange(1, revision._Children.Count - 2))
                    {
                        command.Move(child, parent, parent.ChildIndex(revision));
                    }
                }
                command.Remove(revision);
            }
        });
    }

    private static bool Touches(IAbstractContainerNode container, ContentRange range)
    {
        Position start = new Position(container.StartNode);
        Position end = new Position(container.EndNode);
        return !end.IsBefore(range.First) && !start.IsAfter(range.Last);
    }
}
