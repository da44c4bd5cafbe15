/*
 * Wraps a SegmentEditControl in a WinForms user control that fills its area and exposes
 * segment-level operations: replace or read the displayed segment, redraw, toggle read-only and
 * move the selection. Content changes in the inner document are relayed outward through
 * SegmentContentChanged. Moving the selection turns each TextLocation into an editor Position. It
 * does this by searching the editor tree for the node whose markup item yields the same
 * TextFindingVisitor string as the location's item. The constructor must create _editControl
 * first, because every public method and property dereferences it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.DesktopEditor.BasicControls
{
    public class BasicSegmentEditControl : UserControl
    {
        #region fields

        private SegmentEditControl _editControl;
        private System.ComponentModel.IContainer components;


        #endregion
        #region events
        /// <summary>
        /// Raised with null event arguments each time the inner document reports ContentChanged, so
        /// handlers should not read the arguments.
        /// </summary>
        public event EventHandler SegmentContentChanged;
        #endregion
        #region public methods

        public BasicSegmentEditControl()
        {
            InitializeComponent();
            InitEditControl(new EditControlDisplaySettings(), new EditControlFontSizeSettings());
        }

        public void ReplaceDocumentSegment(ISegment segment)
        {

            // Content is replaced before the redraw call so that the repaint shows the new
            // segment.
            _editControl.Document.ReplaceContentContainer(segment);
            _editControl.RedrawAfterContentChange();   //should redraw when setting the document itself
        }

        public void RedrawControl()
        {
            _editControl.Redraw();
        }

        public ISegment GetDocumentSegment()
        {
            // The as-cast returns null when the document content is not an ISegment.
            return _editControl.Document.Content as ISegment;
        }

        public void MoveSelection(TextLocation fromLocation, TextLocation uptoLocation)
        {
            var fromPosition = GetMatchingPosition(fromLocation);
            var toPosition = GetMatchingPosition(uptoLocation);
            // If either end cannot be mapped, the current selection is left unchanged and no
            // exception is raised.
            if (fromPosition != null && toPosition != null)
            {
                _editControl.Selection.MoveTo(new ContentRange(fromPosition, toPosition));
            }
        }

        /// <summary>
        /// When the location has no item of its own, the markup enclosing its bottom level is used
        /// instead, and useEnd makes a container resolve to its end node rather than its start
        /// node.
        /// </summary>
        private Position GetMatchingPosition(TextLocation location)
        {
            var data = location.Location.ItemAtLocation;
            var useEnd = false;
            if (data == null)
            {
                data = location.Location.BottomLevel.Parent as IAbstractMarkupData;
                if (data != null)
                {
                    useEnd = true;
                }
                else
                {
                    return null; // No item at required location
                }
            }
            var idFinder = new ClonedMarkupDataNodeFinder(data);
            // Matching is by visitor string, not by reference, so tree nodes whose items produce
            // the same string look alike to this search.
            var node = _editControl.Document.RootContainer.Find(idFinder.IsItem, true);
            if (node == null)
            {
                return null; // No matching node in the editor tree
            }
            var contentNode = node as IAbstractContentNode;
            if (contentNode == null)
            {
                var containerNode = node as IAbstractContainerNode;
                if (containerNode != null)
                {
                    // Container nodes are not positions themselves, so their start or end content
                    // node stands in for them.
                    contentNode = useEnd ? containerNode.EndNode : containerNode.StartNode;
                }
            }
            // If there is a text offset, try to get a text position
            if (location.TextOffset > 0)
            {
                // A text offset is honoured only on text nodes: offset 3 on a text node gives
                // Position(textNode, 3), while offset 0 or a non-text node gives a position at the
                // node itself.
                var textNode = contentNode as ITextNode;
                if (textNode != null)
                {
                    return new Position(textNode, location.TextOffset);
                }
            }
            return new Position(contentNode);
        }

        #endregion
        #region properties

        public IDocumentItemFactory ItemFactory => _editControl.Document.ItemFactory;

        public bool IsReadOnly
        {
            get => _editControl.IsReadOnly;
            set => _editControl.IsReadOnly = value;
        }

        #endregion

        #region private methods

        private void InitEditControl(EditControlDisplaySettings displaySettings,
	        EditControlFontSizeSettings fontSettings)
        {
	        // Create the inner editor control
	        _editControl = new SegmentEditControl(displaySettings, fontSettings);
	        // Layout is suspended on both controls while the child is added and docked, then one
	        // layout pass is performed once everything is set.
	        _editControl.SuspendLayout();
	        SuspendLayout();
	        Controls.Add(_editControl);
	        _editControl.Dock = DockStyle.Fill;
	        _editControl.ResumeLayout(false);
	        _editControl.PerformLayout();
	        ResumeLayout(false);
	        PerformLayout();

	        // Set change event handler
            _editControl.Document.ContentChanged += (a, b) =>
            {
	            // notification that content has changed so the container's get content works
                SegmentContentChanged?.Invoke(this, null);
            };
        }
        #endregion

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Treats a tree node as matching when its markup item and the stored item yield equal
    /// TextFindingVisitor strings, so a different object with the same content still matches.
    /// </summary>
    internal class ClonedMarkupDataNodeFinder
    {
        #region fields
        private readonly IAbstractMarkupData _item;
        #endregion
        #region constructors

        public ClonedMarkupDataNodeFinder(IAbstractMarkupData item)
        {
            _item = item;
        }

        #endregion
        #region public methods

        public bool IsItem(IAbstractContentNode node)
        {
            return IsItem(node as IMarkupDataNode);
        }

        public bool IsItem(INode node)
        {
            return IsItem(node as IMarkupDataNode);
        }

        /// <summary>
        /// Nodes that are not markup data nodes never match. Item kinds the visitor ignores leave
        /// Content null, so any two such items compare equal.
        /// </summary>
        private bool IsItem(IMarkupDataNode node)
        {
            if (node != null)
            {
                // Compare the outputs of the visitor
                var visitor = new TextFindingVisitor();
                node.Item.AcceptVisitor(visitor);
                var nodeContent = visitor.Content;
                visitor = new TextFindingVisitor();
                _item.AcceptVisitor(visitor);
                var itemContent = visitor.Content;
                return (itemContent == nodeContent);
            }
            return false;
        }

        #endregion
    }

    /// <summary>
    /// Turns a markup item into a single string key. Each visit overwrites Content, and kinds with
    /// empty visit methods leave it null.
    /// </summary>
    internal class TextFindingVisitor : IMarkupDataVisitor
    {
        #region properties

        public string Content { get; private set; }

        #endregion
        #region public methods

        public void VisitCommentMarker(ICommentMarker commentMarker)
        {
	  Content = commentMarker.Comments.Xml;
        }

        public void VisitLocationMarker(ILocationMarker location)
        {
            Content = location.MarkerId.ToString();
        }

        public void VisitLockedContent(ILockedContent lockedContent)
        {
        }

        public void VisitOtherMarker(IOtherMarker marker)
        {
        }

        public void VisitPlaceholderTag(IPlaceholderTag tag)
        {
            Content = tag.Properties.TagContent;
        }

        public void VisitRevisionMarker(IRevisionMarker revisionMarker)
        {
            // Author, date and revision type are joined with no separator.
            Content = revisionMarker.Properties.Author + revisionMarker.Properties.Date + revisionMarker.Properties.RevisionType;
        }

        public void VisitSegment(ISegment segment)
        {

        }

        public void VisitTagPair(ITagPair tagPair)
        {
            // The start tag content is followed directly by the end tag content, so the key covers
            // both tags.
            Content = tagPair.StartTagProperties.TagContent + tagPair.EndTagProperties.TagContent;
        }

        public void VisitText(IText text)
        {
            Content = text.Properties.Text;
        }

        #endregion
    }
}
