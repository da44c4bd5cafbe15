/*
 * Builds small in-memory document trees that implement the editor's node interfaces, so tests can
 * run searches and visitors without a real document. A Container adds its start node and end node
 * in its constructor, and With then inserts every further node just before the end node, setting
 * the node's Owner on the way. Node works out its parent, its siblings and its root from Owner and
 * from its index in the owner's Children. FindAllNodes walks the children in order and descends
 * into nested containers, and both Find methods take the first match of that walk. Text wraps its
 * string in the TextItem and TextProperties defined here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.DesktopEditor.Tests
{
    /// <summary>
    /// A small document tree for the tests, built the way the editor's nodes link up: each
    /// container's start and end nodes are its first and last children.
    /// </summary>
    internal abstract class Node : INode
    {
        /// <summary>
        /// Only Container.Add sets this. A node that has not been added, or the outermost
        /// container, has a null owner.
        /// </summary>
        public Container Owner { get; set; }

        public IAbstractContainerNode Parent => Owner;

        public IAbstractNode NextSibling => Sibling(1);

        public IAbstractNode PreviousSibling => Sibling(-1);

        /// <summary>
        /// A node with no owner is its own root if it is a container, and null otherwise. Any other
        /// node takes its owner's root. For example, text inside container c inside outer container
        /// r gets c.Root, which is r.Root, which is r itself.
        /// </summary>
        public IAbstractContainerNode Root => Owner == null ? this as IAbstractContainerNode : Owner.Root ?? Owner;

        private IAbstractNode Sibling(int step)
        {
            if (Owner == null) return null;
            // IndexOf compares references. For example, a container's start node sits at index 0,
            // so step -1 gives index -1 and no previous sibling, and the end node likewise has no
            // next sibling.
            int index = Owner.Children.IndexOf(this) + step;
            return index >= 0 && index < Owner.Children.Count ? Owner.Children[index] : null;
        }

        public abstract void AcceptNodeVisitor(INodeVisitor visitor);
    }

    internal class StartEnd : Node, IStartEndNode
    {
        /// <summary>
        /// The kind is fixed at construction. IsEnd is always the negation of IsStart, and these
        /// nodes are never ghosts.
        /// </summary>
        public StartEnd(bool isStart) { IsStart = isStart; }
        public bool IsStart { get; }
        public bool IsEnd => !IsStart;
        public bool IsGhost => false;
        public override void AcceptNodeVisitor(INodeVisitor visitor) => visitor.VisitStartEndNode(this);
    }

    internal class Text : Node, ITextNode
    {
        /// <summary>
        /// The string is stored in a new TextProperties inside a new TextItem. Both ITextNode.Text
        /// and Item return this same item.
        /// </summary>
        public Text(string text) { TextItem = new TextItem { Properties = new TextProperties { Text = text } }; }
        public TextItem TextItem { get; }
        IText ITextNode.Text => TextItem;
        public IAbstractMarkupData Item => TextItem;
        public override void AcceptNodeVisitor(INodeVisitor visitor) => visitor.VisitTextNode(this);
    }

    internal class Container : Node, IAbstractContainerNode
    {
        /// <summary>
        /// Index 0 always holds the start node and the last index holds the end node, with content
        /// between them. Adding to the list directly skips setting Owner and can break this order,
        /// so use With instead.
        /// </summary>
        public readonly List<Node> Children = new List<Node>();

        public Container()
        {
            // The start node has to be added before the end node. Both are appended while the list
            // holds fewer than two entries.
            Add(new StartEnd(true));
            Add(new StartEnd(false));
        }

        /// <summary>
        /// This cast, and the end node's cast below, rely on the constructor having placed the
        /// start and end nodes at the two ends of the list.
        /// </summary>
        public IStartEndNode StartNode => (IStartEndNode)Children[0];

        public IStartEndNode EndNode => (IStartEndNode)Children[Children.Count - 1];

        /// <summary>
        /// Adds the nodes before the end node and returns this container.
        /// </summary>
        public Container With(params Node[] nodes)
        {
            // For example, new Container().With(a, b) leaves Children as start, a, b, end.
            foreach (var node in nodes) Add(node);
            return this;
        }

        private void Add(Node node)
        {
            node.Owner = this;
            // Only the constructor's start and end nodes are appended. Every later node goes at
            // Count - 1: with start, a, end present, the next node is inserted at index 2, ahead
            // of end.
            if (Children.Count < 2) Children.Add(node);
            else Children.Insert(Children.Count - 1, node);
        }

        /// <summary>
        /// Keeps only the matching nodes that implement INode, in FindAllNodes order, and returns
        /// the first of them or null.
        /// </summary>
        public INode Find(Predicate<INode> match, bool allSubNodes) => FindAllNodes(n => n is INode i && match(i), allSubNodes).Cast<INode>().FirstOrDefault();

        public IAbstractContentNode FindContentNode(Predicate<IAbstractContentNode> match, bool searchAllSubNodes) =>
            FindAllNodes(n => n is IAbstractContentNode c && match(c), searchAllSubNodes).Cast<IAbstractContentNode>().FirstOrDefault();

        /// <summary>
        /// The walk is pre-order: each child is tested before the nodes inside it. Nested start and
        /// end nodes are included, but the container whose method is called is never tested itself.
        /// </summary>
        public List<IAbstractNode> FindAllNodes(Predicate<IAbstractNode> match, bool searchAllSubNodes)
        {
            var found = new List<IAbstractNode>();
            foreach (var child in Children)
            {
                if (match(child)) found.Add(child);
                // Below the first level the search always continues through every depth, whatever
                // the caller asked for.
                if (searchAllSubNodes && child is Container c) found.AddRange(c.FindAllNodes(match, true));
            }
            return found;
        }

        public IEnumerator<IAbstractNode> GetEnumerator() => Children.Cast<IAbstractNode>().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        /// <summary>
        /// A plain container calls nothing on the visitor; the tag pair and locked content
        /// subclasses override this to call their own visit method.
        /// </summary>
        public override void AcceptNodeVisitor(INodeVisitor visitor) { }
    }

    internal class TagPairNode : Container, ITagPairContainerNode
    {
        /// <summary>
        /// Tag pair and item are always null, so code under test that reads them receives null.
        /// </summary>
        public ITagPair TagPair => null;
        public IAbstractMarkupData Item => null;
        public override void AcceptNodeVisitor(INodeVisitor visitor) => visitor.VisitTagPairContainerNode(this);
    }

    internal class LockedContainer : Container, ILockedContentContainerNode
    {
        public ILockedContent LockedContent => null;
        public IAbstractMarkupData Item => null;
        public override void AcceptNodeVisitor(INodeVisitor visitor) => visitor.VisitLockedContentContainerNode(this);
    }

    internal class TextProperties : ITextProperties
    {
        public string Text { get; set; }
        /// <summary>
        /// The clone carries only the text.
        /// </summary>
        public object Clone() => new TextProperties { Text = Text };
    }

    internal class TextItem : IText
    {
        public ITextProperties Properties { get; set; }
        public IAbstractMarkupDataContainer Parent { get; set; }
        /// <summary>
        /// The item is never attached to markup: it reports index -1 and no paragraph, and removing
        /// it does nothing.
        /// </summary>
        public int IndexInParent => -1;
        public IParagraph ParentParagraph => null;
        public void RemoveFromParent() { }
        public void AcceptVisitor(IMarkupDataVisitor visitor) => visitor.VisitText(this);
        /// <summary>
        /// The properties are cloned through their own Clone, and the copy's Parent is left unset.
        /// </summary>
        public object Clone() => new TextItem { Properties = (ITextProperties)Properties.Clone() };
    }
}
