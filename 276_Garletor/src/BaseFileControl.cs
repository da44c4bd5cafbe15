/*
 * Supports the bilingual editor's document tree with several small helpers.
 * DocumentFragmentBoundingsTool walks a fragment as a node visitor and reads, inserts or deletes
 * the character at either edge of its text. SourceEditFocusCommand is an undo step that gives
 * focus back to the source control. FrameworkStartEndNode and PlaceholderTagNode send node and
 * markup visitors to the right callbacks. FrameworkEditControlCellHeightHelper wraps a native
 * paint context's device handle in a Graphics object and holds a row number and minimum height.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Garletor.DesktopEditor.Control;
using Garletor.DesktopEditor.EditorApi;
using ITextProperties = Garletor.FileTypeSupport.Framework.NativeApi.ITextProperties;
using IPlaceholderTag = Garletor.FileTypeSupport.Framework.BilingualApi.IPlaceholderTag;
using IMarkupDataVisitor = Garletor.FileTypeSupport.Framework.BilingualApi.IMarkupDataVisitor;

/// <summary>
/// Each public method first calls LocateNode to find the edge text node and then works on that
/// node, so results always reflect the fragment passed in that call.
/// </summary>
public class DocumentFragmentBoundingsTool : INodeVisitor
    {
        /// <summary>
        /// Replaced on every LocateNode call; holds the text node found for the current call and
        /// which edge was asked for.
        /// </summary>
        private NodeInfo CurrentNodeInfo;

        /// <summary>
        /// Returns the outermost character of the fragment's text at the chosen edge. If that
        /// character is a space (32), it sets haveSpace and returns the next inner character
        /// instead. For example, " Hello" at the start gives 'H' with haveSpace true, and "Hi " at
        /// the end gives 'i'. The method returns 0 when there is no non-empty text or the text is
        /// too short.
        /// </summary>
        public int GetFragmentBoundingChar(IDocumentFragment fragment, [MarshalAs(UnmanagedType.U1)] bool atStart, ref bool haveSpace)
        {
            LocateNode(fragment, atStart);
            haveSpace = false;
            int boundingChar = CurrentNodeInfo.GetBoundingChar(true);
            // The outer character is a space only when it is not 0, so a fragment with no text
            // returns 0 here with haveSpace still false.
            if (boundingChar != 32)
            {
                GC.KeepAlive(this);
                return boundingChar;
            }
            haveSpace = true;
            // A single-space text such as " " returns 0 here, with haveSpace set to true.
            int innerChar = CurrentNodeInfo.GetBoundingChar(false);
            GC.KeepAlive(this);
            return innerChar;
        }

        /// <summary>
        /// Adds chr as a character before or after the edge node's text. If the fragment has no
        /// non-empty text node, nothing changes.
        /// </summary>
        public void InsertBoundingChar(IDocumentFragment fragment, [MarshalAs(UnmanagedType.U1)] bool atStart, int chr)
        {
            LocateNode(fragment, atStart);
            CurrentNodeInfo.InsertBoundingChar(atStart, chr);
            GC.KeepAlive(this);
        }

        public void DeleteBoundingChar(IDocumentFragment fragment, [MarshalAs(UnmanagedType.U1)] bool atStart)
        {
            LocateNode(fragment, atStart);
            CurrentNodeInfo.DeleteBoundingChar(atStart);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Passes each text node to NodeInfo.SetText, which decides whether it becomes the edge
        /// node.
        /// </summary>
        public virtual void VisitTextNode(ITextNode node)
        {
            CurrentNodeInfo.SetText(node);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only tag pair containers are entered; the container visits below do nothing, so text
        /// inside other kinds of container is never considered.
        /// </summary>
        public virtual void VisitTagPairContainerNode(ITagPairContainerNode node)
        {
            VisitContainerNodes(node);
        }

        public virtual void VisitBookmarkNode(IBookmarkNode node)
        {
        }

        public virtual void VisitPlaceholderTagNode(IPlaceholderTagNode node)
        {
        }

        public virtual void VisitLocationMarkerNode(ILocationMarkerNode node)
        {
        }

        public virtual void VisitLockedContentContainerNode(ILockedContentContainerNode node)
        {
        }

        public virtual void VisitDocumentContainerNode(IDocumentContainerNode node)
        {
        }

        public virtual void VisitFileContainerNode(IFileContainerNode node)
        {
        }

        public virtual void VisitParagraphUnitContainerNode(IParagraphUnitContainerNode node)
        {
        }

        public virtual void VisitSegmentContainerNode(ISegmentContainerNode node)
        {
        }

        public virtual void VisitMarkerContainerNode(IOtherMarkerContainerNode node)
        {
        }

        public virtual void VisitCommentContainerNode(ICommentContainerNode node)
        {
        }

        public virtual void VisitRevisionMarkerContainerNode(IRevisionMarkerContainerNode node)
        {
        }

        public virtual void VisitStartEndNode(IStartEndNode node)
        {
        }

        /// <summary>
        /// Resets the search for the requested edge and visits each top-level node. For the start
        /// edge, the first non-empty text node wins. For the end edge, IsDone never turns true, so
        /// each later non-empty text node replaces the one before and the last one wins.
        /// </summary>
        private void LocateNode(IDocumentFragment fragment, [MarshalAs(UnmanagedType.U1)] bool atStart)
        {
            CurrentNodeInfo = new NodeInfo(atStart);
            foreach (IChangeableNode node in fragment)
            {
                ((INode)node).AcceptNodeVisitor(this);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Stops going through child nodes once the start-edge search has found its node.
        /// </summary>
        private void VisitContainerNodes(IAbstractContainerNode container)
        {
            foreach (INode node in container)
            {
                if (CurrentNodeInfo.IsDone())
                {
                    break;
                }
                node.AcceptNodeVisitor(this);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Search state for one LocateNode call, holding the chosen text node and a copy of its
        /// text at the time it was chosen.
        /// </summary>
        private class NodeInfo
        {
            public string Text;
            public INode Node;
            /// <summary>
            /// True when searching from the start of the fragment, false when searching from the
            /// end.
            /// </summary>
            private bool FindFirst;

            public NodeInfo([MarshalAs(UnmanagedType.U1)] bool findFirst)
            {
                Text = string.Empty;
                Node = null;
                FindFirst = findFirst;
            }

            /// <summary>
            /// Done only for a start-edge search that has found a node; an end-edge search keeps
            /// going so it can reach the last text node.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public bool IsDone()
            {
                return  ((FindFirst && (Node !=null)));
            }

            public void SetText(ITextNode node)
            {
                if (!IsDone())
                {
                    // Empty text nodes are skipped, so the edge is the nearest text node that has
                    // at least one character.
                    if (node.Text.Properties.Text.Length == 0)
                    {
                        GC.KeepAlive(this);
                    }
                    else
                    {
                        Node = node;
                        Text = node.Text.Properties.Text;
                        GC.KeepAlive(this);
                    }
                }
            }

            /// <summary>
            /// When first is true, returns the outermost character (index 0, or the last index for
            /// the end edge). When first is false, returns the next inner one (index 1, or the
            /// second to last index). The result is 0 when no node was found or the text is shorter
            /// than the index needs.
            /// </summary>
            public int GetBoundingChar([MarshalAs(UnmanagedType.U1)] bool first)
            {
                if (Node == null)
                {
                    return 0;
                }
                if (FindFirst)
                {
                    if (first)
                    {
                        if (Text.Length > 0)
                        {
                            char firstChar = Text[0];
                            GC.KeepAlive(this);
                            return firstChar;
                        }
                    }
                    else if (Text.Length > 1)
                    {
                        char secondChar = Text[1];
                        GC.KeepAlive(this);
                        return secondChar;
                    }
                }
                else if (first)
                {
                    // End-edge search: the outermost character is the last one, for example 'o' in
                    // "Hello".
                    if (Text.Length > 0)
                    {
                        string text = Text;
                        int lastIndex = text.Length - 1;
                        char lastChar = text[lastIndex];
                        GC.KeepAlive(this);
                        return lastChar;
                    }
                }
                else if (Text.Length > 1)
                {
                    // End-edge inner character: for "Hello" this takes index 5 - 2 = 3, which is
                    // 'l'.
                    string text = Text;
                    int secondToLastIndex = Text.Length - 2;
                    char secondToLastChar = text[secondToLastIndex];
                    GC.KeepAlive(this);
                    return secondToLastChar;
                }
                GC.KeepAlive(this);
                return 0;
            }

            /// <summary>
            /// Only changes text if a text node was found. The int is cast to char, so values above
            /// 0xFFFF are cut down to 16 bits.
            /// </summary>
            public void InsertBoundingChar([MarshalAs(UnmanagedType.U1)] bool atStart, int chr)
            {
                if (Node is ITextNode)
                {
                    if (atStart)
                    {
                        ITextProperties properties = ((ITextNode)Node).Text.Properties;
                        string text = (char)chr + ((ITextNode)Node).Text.Properties.Text;
                        properties.Text = text;
                    }
                    else
                    {
                        ITextProperties properties = ((ITextNode)Node).Text.Properties;
                        string text = ((ITextNode)Node).Text.Properties.Text + (char)chr;
                        properties.Text = text;
                    }
                    GC.KeepAlive(this);
                }
            }

            public void DeleteBoundingChar([MarshalAs(UnmanagedType.U1)] bool atStart)
            {
                if (Node is ITextNode)
                {
                    ITextProperties properties = ((ITextNode)Node).Text.Properties;
                    if (atStart)
                    {
                        string text = properties.Text;
                        // Drops the first character of the node's text.
                        properties.Text = text.Remove(0, 1);
                    }
                    else
                    {
                        string text = properties.Text;
                        int length = properties.Text.Length;
                        // Drops the last character, for example "Hi!" becomes "Hi".
                        properties.Text = text.Remove(length - 1, 1);
                    }
                    GC.KeepAlive(this);
                }
            }
        }
    }

/// <summary>
/// An undo step that does nothing on Do and, on Undo, moves keyboard focus back to the source edit
/// control it was built with.
/// </summary>
public class SourceEditFocusCommand : Garletor.DesktopEditor.EditorApi.Implementation.AbstractCollectiveUndoCommand, IDisposable
    {
        private IFrameworkEditControl _SourceControl;

        public SourceEditFocusCommand(string name, IFrameworkEditControl sourceControl) : base(name)
        {
            _SourceControl = sourceControl;
        }
        
        public override void Do() {}
        public override void Undo()
        {
            _SourceControl.Control.Focus();
            GC.KeepAlive(this);
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
        }
        /// <summary>
        /// Runs the overridable Dispose(bool) hook with disposing true; the base hook here does
        /// nothing.
        /// </summary>
        public sealed override void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

internal partial class FrameworkStartEndNode : AbstractFrameworkNode, IChangeableStartEndNode
    {
        /// <summary>
        /// Wraps a native start/end field from the tree; the second constructor passes a null field
        /// pointer.
        /// </summary>
        internal unsafe FrameworkStartEndNode(Tree.StartEndField* pco_field) : base((Tree.TreeField*)pco_field)
        {
        }

        internal unsafe FrameworkStartEndNode() : base((Tree.TreeField*)null)
        {
        }

        /// <summary>
        /// Inside a tag pair, shows the start or end tag's content depending on IsStart. Elsewhere
        /// it falls back to the base text.
        /// </summary>
        public override string ToString()
        {
            ITagPairContainerNode tagPairContainerNode = Parent as ITagPairContainerNode;
            if (tagPairContainerNode != null)
            {
                if (IsStart)
                {
                    string tagContent = tagPairContainerNode.TagPair.StartTagProperties.TagContent;
                    GC.KeepAlive(this);
                    return tagContent;
                }
                string tagContent2 = tagPairContainerNode.TagPair.EndTagProperties.TagContent;
                GC.KeepAlive(this);
                return tagContent2;
            }
            GC.KeepAlive(this);
            return base.ToString();
        }

        /// <summary>
        /// Sends visitors to the start/end callback; DocumentFragmentBoundingsTool ignores these
        /// nodes.
        /// </summary>
        public override void AcceptNodeVisitor(INodeVisitor visitor)
        {
            visitor.VisitStartEndNode(this);
        }
    }

internal class PlaceholderTagNode : AbstractPlaceholderNode, IChangeablePlaceholderTagNode
    {
        private IPlaceholderTag _PlaceholderTag;

        /// <summary>
        /// The base gets no native field; the node only holds the given placeholder tag.
        /// </summary>
        internal unsafe PlaceholderTagNode(IPlaceholderTag tag) : base(null)
        {
            _PlaceholderTag = tag;
        }

        public virtual IPlaceholderTag PlaceholderTag
        {
            get
            {
                return _PlaceholderTag;
            }
        }

        public override void AcceptNodeVisitor(INodeVisitor visitor)
        {
            visitor.VisitPlaceholderTagNode(this);
        }

        /// <summary>
        /// Gives the markup visitor the wrapped tag itself rather than this node.
        /// </summary>
        public override void AcceptMarkupDataVisitor(IMarkupDataVisitor visitor)
        {
            visitor.VisitPlaceholderTag(_PlaceholderTag);
            GC.KeepAlive(this);
        }
}

/// <summary>
/// Holds a Graphics made from a native paint context, plus the row and minimum height set by
/// setRow, for callers that measure cell heights.
/// </summary>
public class FrameworkEditControlCellHeightHelper : IDisposable
    {
        public Graphics Graphics;
        public int rowNumber;
        public int minHeight;

        public unsafe FrameworkEditControlCellHeightHelper(TMFC.CT_PaintContext* rco_pc)
        {
            // Reads the first 64 bits of the paint context and uses them as the device context
            // handle for Graphics.FromHdc.
            IntPtr hdc = new IntPtr(*(long*)rco_pc);
            Graphics = System.Drawing.Graphics.FromHdc(hdc);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Disposes the Graphics and clears it, so a later call does nothing.
        /// </summary>
        public void cleanup()
        {
            if (Graphics != null)
            {
                Graphics.Dispose();
                Graphics = null;
            }
        }

        /// <summary>
        /// Only stores the values; no drawing or measuring happens here.
        /// </summary>
        public void setRow(int rowNumber, int minHeight)
        {
            this.rowNumber = rowNumber;
            this.minHeight = minHeight;
        }

        /// <summary>
        /// Frees the Graphics only when disposing is true.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                cleanup();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
