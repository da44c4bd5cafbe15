/*
 * Puts a segment editor inside a WinForms control so callers can load a segment, read it back, and
 * move or read the selection. It can also wrap a chosen span in a revision node that carries TQA
 * revision properties. The constructor builds the inner editor, and every public member then reads
 * or edits that editor's document. AddTQAMarker starts the marking: it merges the range's markup
 * ranges, moves the leading ones into a fragment, may place a location marker at the spot where
 * the result goes, and then calls AddTQAOnRange, which fills the revision node and writes it back.
 * ClonedMarkupDataNodeFinder lets GetMatchingPosition find nodes by their text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Garletor.DesktopEditor.Control.Support;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.FrameworkViewBase.Impl;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Editor.Comments;

namespace Garletor.TranslationStudio.Editor.TQA.Controls
{
    public class TQASegmentEditControl : UserControl
    {
        #region Private Member Fields

        /// <summary>
        /// The inner editor that every member works through; InitEditControl creates it when the
        /// control is built.
        /// </summary>
        private SegmentEditControl _editControl;

        private IContainer components;

        #endregion

        #region Public Events

        /// <summary>
        /// Raised with this control as sender and null event arguments, so handlers must read any
        /// details back from the control.
        /// </summary>
        public event EventHandler SegmentContentChanged;
        public event EventHandler SegmentSelectionChanged;

        #endregion
        public TQASegmentEditControl()
        {
            this.InitializeComponent();

            this.InitEditControl(new EditControlDisplaySettings(), new EditControlFontSizeSettings());
        }
        #region Public Methods

        /// <summary>
        /// Swaps the editor's whole content for the given segment and redraws, because a content
        /// change alone does not repaint the view.
        /// </summary>
        public void ReplaceDocumentSegment(ISegment segment)
        {
            this._editControl.Document.ReplaceContentContainer(segment);
            this._editControl.RedrawAfterContentChange();
        }

        public void RedrawControl()
        {
            this._editControl.Redraw();
        }

        public ISegment GetDocumentSegment()
        {
            // Gives null when the document content is not an ISegment.
            return this._editControl.Document.Content as ISegment;
        }

        /// <summary>
        /// Converts both text locations to editor positions first, and moves the selection only if
        /// both resolve; otherwise the selection stays where it was.
        /// </summary>
        public void MoveSelection(TextLocation fromLocation, TextLocation uptoLocation)
        {
            var fromPosition = GetMatchingPosition(fromLocation);
            var uptoPosition = GetMatchingPosition(uptoLocation);

            if (fromPosition != null && uptoPosition != null)
            {
                _editControl.Selection.MoveTo(new ContentRange(fromPosition, uptoPosition));
            }
        }
        public ContentRange GetContentRange()
        {
            // Returns a new range built from the current selection's ends, so later selection
            // moves do not change it.
            return new ContentRange(_editControl.Selection.From, _editControl.Selection.Upto);
        }
        public IContentSelection GetContentSelection()
        {
            return _editControl.Selection;
        }
        #endregion

        #region Private Methods

        

        /// <summary>
        /// Builds a revision node from the TQA properties, fills it with the prefix nodes and then
        /// with the content of the given ranges, and writes it into the document either at the
        /// active range or, when finalRange is given, at that range after the active range's
        /// content is deleted.
        /// </summary>
        private void AddTQAOnRange(IDocumentFragment prefixText, ContentRange finalRange, List<ContentRange> ranges, IRevisionProperties tqa)
        {
            var docFr = _editControl.Document.CreateDocumentFragment();
            var revCont = docFr.NodeFactory.CreateRevision(tqa);

            var visitedContent = docFr.NodeFactory.CreateDocumentFragment();
           
            // The children are copied to an array first, because each MoveTo takes a node out of
            // the fragment and would change the collection while it is being walked.
            var currentContent = new IChangeableNode[prefixText.Count];
            prefixText.CopyTo(currentContent, 0);
            foreach (var node in currentContent)
            {
                node.MoveTo(revCont, null);
            }

            // A single range with both ends valid is copied in directly. A single range with an
            // invalid end goes to the loop below, which starts at index 1, so the revision then
            // holds only the prefix nodes.
            if (ranges.Count==1 && ranges[0].From.IsValid && ranges[0].Upto.IsValid)
            {
                _editControl.Document.MoveActiveRange(ranges[0]);
                visitedContent = ConvertAllNodesToText(revCont, visitedContent);
            }
            else
            {
                // Index 0 is skipped on this path; for ranges of count 3, only ranges 1 and 2 are
                // visited, and each valid one is selected and copied into the revision.
                for (int n = 1; n < ranges.Count; n++)
            {
                if (ranges[n].IsValid)
                {
                     _editControl.Document.MoveActiveRange(ranges[n]);
                visitedContent = ConvertAllNodesToText(revCont, visitedContent);
                }
                   
            }
            }
           
            // The fragment is rebuilt so that it holds only the finished revision node, which is
            // what gets written to the document.
            visitedContent = docFr.NodeFactory.CreateDocumentFragment();
            visitedContent.Add(revCont);
            if (finalRange != null)
            {
                // Deletes the content still under the active range, then jumps to the marker's
                // position so the revision lands where the first extracted range stood.
                this._editControl.Document.Delete();
                this._editControl.Document.MoveActiveRange(finalRange);
                this._editControl.Document.Replace(visitedContent);
                return;
            }


            this._editControl.Document.Replace(visitedContent);
        }
        /// <summary>
        /// Searches a container's children, from its start node up to but not including its end
        /// node, for the marker with the given id, going depth-first into nested containers; a null
        /// id or no match gives null.
        /// </summary>
        private ILocationMarkerNode GetLocationMarkerNode(IAbstractContainerNode containerNode, LocationMarkerId locationMarkerId)
        {
            if (locationMarkerId == null)
            {
                return null;
            }

            for (IAbstractNode frameworkNode = containerNode.StartNode; frameworkNode != containerNode.EndNode; frameworkNode = frameworkNode.NextSibling)
            {
                if (frameworkNode is ILocationMarkerNode)
                {
                    ILocationMarkerNode markerNode = (ILocationMarkerNode)frameworkNode;
                    if (markerNode.LocationMarker.MarkerId.Id == locationMarkerId.Id)
                    {
                        return markerNode;
                    }
                }
                else if (frameworkNode is IAbstractContainerNode)
                {
                    ILocationMarkerNode locationMarkerNode = GetLocationMarkerNode((IAbstractContainerNode)frameworkNode, locationMarkerId);
                    if (locationMarkerNode != null)
                    {
                        return locationMarkerNode;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Adds a TQA revision over the range. If any merged range begins inside a tag pair, each
        /// range gets its own revision; otherwise every range except the last is moved into one
        /// fragment that opens a single revision. At the end, the whole container around the start
        /// of the active range is selected.
        /// </summary>
        public void AddTQAMarker(ContentRange range, IRevisionProperties tqa)
        {
            // Splits the range into its markup data ranges and merges neighbors, so for example
            // three adjacent pieces become one range.
            var cr = CommentUtil.MergeNeighborRanges(_editControl.Document.GetMarkupDataRanges(range));
            var copyDocFr = _editControl.Document.Copy();
            var fr = copyDocFr.NodeFactory.CreateDocumentFragment();
            var isMerged = false;
            foreach (var i in cr)
            {
                if (i.From.Node.Parent is ITagPairContainerNode)
                {
                   
                    isMerged = true;
                }
            }
            if (!isMerged)
            {
                // All ranges except the last are cut out of the document in order, and their nodes
                // are gathered in fr to become the start of the revision.
                for (int i = 0; i < cr.Count - 1; i++)
                {
                    var c = cr[i];
                    _editControl.Document.MoveActiveRange(c);
                    var selectedContent = _editControl.Document.Copy();
                    var childNumber = selectedContent.Count;

                    // Index 0 is read every time because each MoveTo removes that child.
                    for (var j = 0; j < childNumber; j++)
                    {
                        var child = selectedContent[0];
                        child.MoveTo(fr, null);
                    }

                    _editControl.Document.Delete();
                }

                if(cr.Count==1)
                {
                    AddTQAOnRange(fr, null, cr, tqa);
                }
                else
                {
                    ContentRange newFinalRange;
                    // Places a marker after the first eligible extracted range, so the revision
                    // can be written there; if none is eligible, newFinalRange stays null and the
                    // revision is written at the active range.
                    InsertLocationMarker(cr, copyDocFr, out newFinalRange);
                    AddTQAOnRange(fr, newFinalRange, cr, tqa);
                }
            }
            else
            {
                // fr is still empty on this path, so each revision holds only the content of its
                // own range.
                foreach (var c in cr)
                {
                    var ranges = new List<ContentRange> { c };
                    AddTQAOnRange(fr, null, ranges, tqa);
                }
            }
            var range2 = _editControl.Document.ActiveRange;
            var parentContainerfrom = range2.From.Node.Parent;
            var parentContainerEnd = parentContainerfrom;
            // parentContainerEnd is the same node as parentContainerfrom, so this selects from the
            // start node to the end node of that one container.
            if (parentContainerfrom != null && parentContainerEnd != null)
            {
                var range3 = new ContentRange(parentContainerfrom.StartNode, parentContainerEnd.EndNode);
                this._editControl.Document.MoveActiveRange(range3);
            }
        }
        /// <summary>
        /// Copies the active range, turns the copy into revision content through the visitor, which
        /// appends to visitedContent, and then moves those nodes into the revision container. The
        /// copy is disposed once the nodes have been moved.
        /// </summary>
        private IDocumentFragment ConvertAllNodesToText(IChangeableRevisionMarkerContainerNode revisionContainerNode, IDocumentFragment visitedContent)
        {
            using (var c = _editControl.Document.Copy())
            {
                var visitor = new CopyContentToRevisionVisitor(visitedContent);

                foreach (var node in c)
                {
                    node.AcceptNodeVisitor(visitor);
                }

                visitedContent = visitor.Fragment;

                var currentContent = new IChangeableNode[visitedContent.Count];
                visitedContent.CopyTo(currentContent, 0);
                foreach (var node in currentContent)
                {
                    node.MoveTo(revisionContainerNode, null);
                }
            }
            return visitedContent;
        }
        /// <summary>
        /// For each range except the last, in order, looks for the first range whose start lies
        /// directly in a revision, comment or segment container, finds its place in the segment,
        /// and inserts a location marker right after it; finalRange points at that marker, or stays
        /// null if no range qualifies.
        /// </summary>
        private void InsertLocationMarker(List<ContentRange> ranges, IDocumentFragment content, out ContentRange finalRange)
        {
            finalRange = null;
            bool foundMarker = false;

            for (int n = 0; n < ranges.Count - 1; n++)
            {
                if (ranges[n].From.Node.Parent is IChangeableRevisionMarkerContainerNode || ranges[n].From.Node.Parent is IChangeableCommentContainerNode || ranges[n].From.Node.Parent is ISegmentContainerNode)
                {
                    IChangeableNode changeableCommentNode;

                    // Inside a revision or comment, that whole container is the anchor; directly
                    // in a segment, the start node itself is the anchor.
                    if (ranges[n].From.Node.Parent is IChangeableRevisionMarkerContainerNode || ranges[n].From.Node.Parent is IChangeableCommentContainerNode)
                    {
                        changeableCommentNode = ranges[n].From.Node.Parent as IChangeableNode;
                    }
                    else
                    {
                        changeableCommentNode = ranges[n].From.Node as IChangeableNode;
                    }

                    ISegmentContainerNode ism;
                    if (ranges[n].From.Node.Parent is ISegmentContainerNode)
                    {
                        ism = ranges[n].From.Node.Parent as ISegmentContainerNode;
                    }
                    else
                    {
                        // Climbs from the anchor until its parent is the segment container, so the
                        // marker is inserted at the segment's top level.
                        while (!(changeableCommentNode.Parent is ISegmentContainerNode))
                        {
                            changeableCommentNode = changeableCommentNode.Parent;
                        }
                        ism = changeableCommentNode.Parent as ISegmentContainerNode;
                    }

                    for (var k = 0; k < ism.Count(); k++)
                    {
                        if (ism.ElementAt(k).Equals(changeableCommentNode))
                        {
                            var commentMarker = content.NodeFactory.CreateLocationMarker();
                            var changeableNode = (IChangeableNode)commentMarker;
                            // Inserts before the anchor's next sibling, which places the marker
                            // right after the anchor; when the anchor is last, the sibling is
                            // null.
                            changeableNode.MoveTo(ism as IChangeableContainerNode, ism.ElementAtOrDefault(k + 1) as IChangeableNode);
                            finalRange = new ContentRange(new Position(commentMarker));
                            foundMarker = true;
                            break;
                        }
                    }
                    if (foundMarker) break;
                }
            }
        }
        /// <summary>
        /// Maps a text location to a position in this editor by finding a node whose item text
        /// equals the location's item text; items with the same text cannot be told apart. When
        /// there is no item at the location, the parent of its bottom level is used and the
        /// position goes to that container's end node.
        /// </summary>
        public Position GetMatchingPosition(TextLocation location)
        {
            var item = location.Location.ItemAtLocation;

            var needsEndNode = false;
            if (item == null)
            {
                item = location.Location.BottomLevel.Parent as IAbstractMarkupData;
                if (item != null)
                {
                    needsEndNode = true;
                }
                else
                {
                    return null;
                }
            }

            var clonedFinder = new ClonedMarkupDataNodeFinder(item);
            var foundNode = _editControl.Document.RootContainer.Find(clonedFinder.IsItem, true);
            var markupDataNode = foundNode as IAbstractContentNode;
            // A container match is turned into its end or start node, depending on whether the
            // location lay past its last item.
            if (foundNode != null && markupDataNode == null)
            {
                var container = foundNode as IAbstractContainerNode;
                if (container != null)
                {
                    markupDataNode = needsEndNode ? container.EndNode : container.StartNode;
                }
            }

            if (markupDataNode == null)
            {
                return null;
            }

            // The offset is kept only for text nodes, so a location at offset 3 in the text
            // "Hello" becomes position (node, 3), while any other node gives a position at the
            // node itself.
            if (location.TextOffset > 0)
            {
                var textNode = markupDataNode as ITextNode;
                if (textNode != null)
                {
                    return new Position(textNode, location.TextOffset);
                }
            }

            return new Position(markupDataNode);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The editor document's item factory, which callers can use to build items for this
        /// editor.
        /// </summary>
        public IDocumentItemFactory ItemFactory
        {
            get { return _editControl.Document.ItemFactory; }
        }

        #endregion

        #region Initialize EditControl

        private void InitEditControl(EditControlDisplaySettings displaySettings, EditControlFontSizeSettings fontSettings)
        {
            _editControl = new SegmentEditControl(displaySettings, fontSettings);

            // Layout is suspended on both controls while the editor is added and styled, so it is
            // laid out once when layout resumes.
            _editControl.SuspendLayout();
            SuspendLayout();

            Controls.Add(_editControl);
            _editControl.Dock = DockStyle.Fill;
            // Sets a light grey background, 252 for each RGB channel, and a font one point smaller
            // than the editor's default.
            _editControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            _editControl.Font = new System.Drawing.Font(_editControl.Font.FontFamily,
                _editControl.Font.SizeInPoints - 1);
            _editControl.ResumeLayout(false);
            _editControl.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

            // Re-raises the editor's content and selection changes as this control's own events.
            _editControl.Document.ContentChanged += (a, b) => SegmentContentChanged?.Invoke(this, null);
            _editControl.SelectionChanged += (a, b) => SegmentSelectionChanged?.Invoke(this, null);
        }
        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            // The inner editor is in Controls, so base disposal disposes it; only components needs
            // disposing here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Win Generated Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }

    /// <summary>
    /// A match test for the editor's node search that compares nodes by the text of their items,
    /// not by identity.
    /// </summary>
    internal class ClonedMarkupDataNodeFinder
    {
        private readonly IAbstractMarkupData _item;

        public ClonedMarkupDataNodeFinder(IAbstractMarkupData item)
        {
            _item = item;
        }

        public bool IsItem(INode node)
        {
            return IsItem(node as IMarkupDataNode);
        }

        /// <summary>
        /// Nodes that are not markup data nodes never match. For markup nodes, the text of both
        /// items is collected with TextFindingVisitor and the two texts are compared with ordinal
        /// string equality.
        /// </summary>
        private bool IsItem(IMarkupDataNode node)
        {
            if (node != null)
            {
                var visitor = new TextFindingVisitor();
                node.Item.AcceptVisitor(visitor);
                var nodeContent = visitor.Content;
                visitor = new TextFindingVisitor();
                _item.AcceptVisitor(visitor);
                string itemContent = visitor.Content;

                return itemContent == nodeContent;
            }

            return false;
        }


    }
}
