/*
 * Dialog that attaches a comment with a chosen severity to the current selection, segment or file
 * of a side-by-side editing view. Setup must run first and return true. It reads the view's target
 * selection, works out which of the three scopes both ends of the selection share, and fills the
 * scope list with only those. AddComment then reads the chosen scope, severity and text. It merges
 * the new comment with any comments already at that place and writes the result back through the
 * document. The fields set in Setup are the state AddComment depends on, and AddComment uses
 * _editingView without a null check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Garletor.DesktopEditor.EditorApi;

using Garletor.TranslationStudio.Editor.Util;

using Garletor.FileTypeSupport.Framework.NativeApi;

using Garletor.Desktop.Platform.Services;

using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.Comments
{
    public partial class AddCommentDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by Setup. It is null when the document's active view is not a side-by-side editing
        /// view, and then AddComment must not be called.
        /// </summary>
        SideBySideDocumentEditingView _editingView;
        ITranslatableDocument _document;
        /// <summary>
        /// _fileNode and _segmentNode hold the containers shared by both ends of the selection, or
        /// null when the ends disagree.
        /// </summary>
        IFileContainerNode _fileNode;
        ISegmentContainerNode _segmentNode;
        /// <summary>
        /// Range used for the Selection scope. It is null when the selection touches the document
        /// container or a file container's start or end node.
        /// </summary>
        ContentRange _activeRange;
        List<string> _locations;
        /// <summary>
        /// Maps a position in the scope list to its scope, because scopes that don't apply are left
        /// out. For example, with no usable range, position 0 is Segment and position 1 is File.
        /// </summary>
        Dictionary<int, CommentScope> _indexMap;

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            // Shows the context help topic and marks the request handled before the base call
            // raises HelpRequested.
            GlobalServices.HelpService.ShowContextHelp("Add_Comment");
            hevent.Handled = true;
            base.OnHelpRequested(hevent);
        }

        public AddCommentDlg()
        {
            InitializeComponent();

            // Preselects the first severity item, which AddComment turns into Severity value 1.
            this.comboBoxSeverity.SelectedIndex = 0;
        }

        public bool Setup(ITranslatableDocument document, IAdaptFontService adaptFontService)
        {
            adaptFontService.AdaptFontSize(this.textBoxComment, false);

            _editingView = document.ActiveView as SideBySideDocumentEditingView;
            _document = document;

            // Only a side-by-side view has the target editor this dialog reads, so any other view
            // makes Setup return false before any scope is filled.
            if (_editingView == null)
            {
                return false;
            }
            // Runs before the selection check. The range it may set survives only when the target
            // selection is empty, because a non-empty selection overwrites _activeRange below.
            this.CheckCurrentLocation(_editingView);

            if (!this._editingView.SideBySideEditor.Target.Selection.IsEmpty)
            {
                this._activeRange = this._editingView.ActiveTargetRange;
                this._activeRange.Normalize();
                IAbstractNode node = this._activeRange.From.Node;
                IAbstractNode node2 = this._activeRange.Upto.Node;
                // A start node sitting directly in the document container, or on a file
                // container's start node, drops the Selection scope. The end node is checked the
                // same way against the document container and the file container's end node.
                if (node.Parent is IDocumentContainerNode)
                {
                    this._activeRange = null;
                }
                else
                {
                    if (node.Parent is IFileContainerNode && node == node.Parent.StartNode)
                    {
                        this._activeRange = null;
                    }
                }
                if (node2.Parent is IDocumentContainerNode)
                {
                    this._activeRange = null;
                }
                else
                {
                    if (node2.Parent is IFileContainerNode && node2 == node2.Parent.EndNode)
                    {
                        this._activeRange = null;
                    }
                }
            }
            // Walks up from the selection start. Each step goes to the previous sibling when that
            // sibling is a file container, and otherwise to the parent. Each match overwrites the
            // field, so the last segment container and file container met on the walk are kept.
            for (IAbstractNode abstractNode = this._editingView.SideBySideEditor.Target.Selection.From.Node; abstractNode != null; abstractNode = ((abstractNode.PreviousSibling is IFileContainerNode) ? abstractNode.PreviousSibling : abstractNode.Parent))
            {
                ISegmentContainerNode segmentContainerNode = abstractNode as ISegmentContainerNode;
                if (segmentContainerNode != null)
                {
                    this._segmentNode = segmentContainerNode;
                }
                IFileContainerNode fileContainerNode = abstractNode as IFileContainerNode;
                if (fileContainerNode != null)
                {
                    this._fileNode = fileContainerNode;
                }
            }
            // Walks the same way from the selection end and clears a field when a different
            // container of that kind is met, so a scope survives only when both ends reach the
            // same container. A file container whose previous sibling is also a file container
            // doesn't clear _fileNode.
            for (IAbstractNode abstractNode = this._editingView.SideBySideEditor.Target.Selection.Upto.Node; abstractNode != null; abstractNode = ((abstractNode.PreviousSibling is IFileContainerNode) ? abstractNode.PreviousSibling : abstractNode.Parent))
            {
                if (abstractNode is ISegmentContainerNode && abstractNode != this._segmentNode)
                {
                    this._segmentNode = null;
                }
                if (abstractNode is IFileContainerNode && abstractNode != this._fileNode && !(abstractNode.PreviousSibling is IFileContainerNode))
                {
                    this._fileNode = null;
                }
            }
            this._locations = new System.Collections.Generic.List<string>();
            this._indexMap = new System.Collections.Generic.Dictionary<int, CommentScope>();
            // num counts the offered scopes, so the list order is Selection, Segment, File, with
            // absent scopes skipped and no gaps in the indexes.
            int num = 0;
            if (this._activeRange != null)
            {
                this._locations.Add(StringResources.Comment_Scope_CurrentSelection);
                this._indexMap[num++] = CommentScope.Selection;
            }
            // A segment with no content between its start and end nodes is not offered.
            if (this._segmentNode != null && this.SegmentHasContent(this._segmentNode))
            {
                this._locations.Add(StringResources.Comment_Scope_CurrentSegment);
                this._indexMap[num++] = CommentScope.Segment;
            }
            if (this._fileNode != null)
            {
                this._locations.Add(StringResources.Comment_Scope_CurrentFile);
                this._indexMap[num++] = CommentScope.File;
            }
            this.comboBoxScope.DataSource = this._locations;
            this.comboBoxScope.SelectedIndex = 0;
            return true;
        }

        /// <summary>
        /// Handles a range ending inside a revision marker, either directly or inside a tag pair
        /// within one. In that case it derives _activeRange from that revision container's children
        /// through GetChildNodesForCommentRange.
        /// </summary>
        private void CheckCurrentLocation(SideBySideDocumentEditingView sideBySideDocumentEditingView)
        {
            // With no parent there is no container to inspect, and _activeRange stays unset.
            if (sideBySideDocumentEditingView.ActiveTargetRange.Last.Node?.Parent == null)
            {
                return;
            }

            var revisionParentNode = sideBySideDocumentEditingView.ActiveTargetRange.Last.Node.Parent as IRevisionMarkerContainerNode;
            if (revisionParentNode != null)
            {
                var listNodes = CommentUtil.GetChildNodes(revisionParentNode);
                GetChildNodesForCommentRange(listNodes, revisionParentNode);
            }

            var tagParentNode = sideBySideDocumentEditingView.ActiveTargetRange.Last.Node.Parent;
            if (tagParentNode is ITagPairContainerNode)
            {
                var revisionTagParentNode = sideBySideDocumentEditingView.ActiveTargetRange.Last.Node.Parent.Parent;
                if (revisionTagParentNode is IRevisionMarkerContainerNode)
                {
                    var listTagNodes = CommentUtil.GetChildNodes(tagParentNode);
                    GetChildNodesForCommentRange(listTagNodes, revisionTagParentNode);
                }
            }
        }

        /// <summary>
        /// Acts on the first child that is neither a comment container nor a start/end node. The
        /// range first spans the whole container. It is then narrowed to start at the end of a
        /// preceding comment container, or to end at the start of a following one, and the method
        /// returns. Example: for children Text A, Comment C, Text B, A has no previous sibling and
        /// C follows it, so the range runs from the container start to C's start node. When no such
        /// neighbour exists, the range stays the whole container.
        /// </summary>
        private void GetChildNodesForCommentRange(List<IAbstractNode> listNodes, IAbstractContainerNode abstractContainerNode)
        {
            foreach (var abstractNode in listNodes)
            {
                if (!(abstractNode is ICommentContainerNode) && !(abstractNode is IStartEndNode))
                {
                    this._activeRange = new ContentRange((IAbstractContentNode)abstractContainerNode.StartNode, (IAbstractContentNode)abstractContainerNode.EndNode);

                    var previousCommentContainerNode = abstractNode.PreviousSibling as ICommentContainerNode;
                    if (previousCommentContainerNode != null)
                    {
                        var tmp = new ContentRange((IAbstractContentNode)((IAbstractContainerNode)previousCommentContainerNode).EndNode, (IAbstractContentNode)abstractContainerNode.EndNode);
                        this._activeRange = tmp;
                        return;
                    }

                    var nextCommentContainerNode = abstractNode.NextSibling as ICommentContainerNode;
                    if (nextCommentContainerNode != null)
                    {
                        this._activeRange = new ContentRange((IAbstractContentNode)abstractContainerNode.StartNode, (IAbstractContentNode)((IAbstractContainerNode)nextCommentContainerNode).StartNode);
                        return;
                    }
                }
            }
        }

        private bool SegmentHasContent(ISegmentContainerNode node)
        {
            // The segment has content when the first content node after its start node is not its
            // end node. For an empty segment that next node is the end node, so the result is
            // false.
            IAbstractContentNode nextContentNode = ContentNodeIterator.GetNextContentNode((IAbstractNode)node.StartNode);
            return nextContentNode != null && nextContentNode != node.EndNode;
        }

        public void AddComment()
        {
            // Track changes and revision protection are saved here and switched off only while the
            // comment is written. The finally block restores both and redraws, even when writing
            // throws or the text is empty.
            bool trackChanges = this._editingView.SideBySideEditor.Target.TrackChanges;
            bool revisionProtectionEnforced = this._editingView.SideBySideEditor.Target.IsRevisionProtectionEnforced();
            try
            {
                int selectedIndex = this.comboBoxScope.SelectedIndex;
                // The scope is looked up through _indexMap because list positions shift with the
                // scopes left out.
                CommentScope key = this._indexMap[selectedIndex];
                // Severity items are offset by one: item 0 becomes Severity value 1 and item 2
                // becomes value 3.
                Severity severity = (Severity)(this.comboBoxSeverity.SelectedIndex + 1);
                string text = this.textBoxComment.Text;
                // Empty text adds nothing, but the finally block still runs.
                if (!string.IsNullOrEmpty(text))
                {
                    string documentEditingUser = this._editingView.DocumentEditingUser;
                    IComment comment = this._document.NativeBilingualDocument.PropertiesFactory.CreateComment(text, documentEditingUser, severity);
                    // A fresh properties collection is filled with the existing comments at the
                    // target and then the new one. The new comment therefore comes last, and
                    // earlier comments are kept when the whole set is written back.
                    ICommentProperties commentProperties = this._document.NativeBilingualDocument.PropertiesFactory.CreateCommentProperties();
                    this._editingView.SideBySideEditor.Target.TrackChanges = false;
                    this._editingView.SideBySideEditor.Target.SetRevisionProtectionEnforced(false);
                    switch (key)
                    {
                        case CommentScope.File:
                            if (this._fileNode != null)
                            {
                                // A file with no comment collection yet gets only the new comment.
                                if (this._fileNode.FileProperties.Comments != null)
                                {
                                    for (int i = 0; i < this._fileNode.FileProperties.Comments.Count; i++)
                                    {
                                        commentProperties.Add(this._fileNode.FileProperties.Comments.GetItem(i));
                                    }
                                }
                                commentProperties.Add(comment);
                                this._document.SetFileComment(this._fileNode, commentProperties);
                            }
                            break;

                        case CommentScope.Segment:
                            if (this._segmentNode != null)
                            {
                                // Reuses the segment's existing comment container when there is
                                // one; otherwise a new segment comment is added.
                                ICommentContainerNode commentContainerNodeDown = CommentUtil.GetCommentContainerNodeDown(this._segmentNode);
                                if (commentContainerNodeDown != null)
                                {
                                    for (int j = 0; j < commentContainerNodeDown.CommentMarker.Comments.Count; j++)
                                    {
                                        commentProperties.Add(commentContainerNodeDown.CommentMarker.Comments.GetItem(j));
                                    }
                                }
                                commentProperties.Add(comment);
                                if (commentContainerNodeDown != null)
                                {
                                    this._document.UpdateSegmentComment(commentContainerNodeDown, commentProperties);
                                }
                                else
                                {
                                    this._document.AddSegmentComment(this._segmentNode, commentProperties);
                                }
                            }
                            break;

                        case CommentScope.Selection:
                            if (this._activeRange != null)
                            {
                                // Only a range within one segment is merged with an existing range
                                // comment. A range that is not inside a single segment always gets
                                // a new range comment holding just this comment.
                                if (CommentUtil.IsRangeInSegment(this._activeRange))
                                {
                                    ICommentContainerNode rangeCommentContainer = CommentUtil.GetRangeCommentContainer(this._activeRange);
                                    if (rangeCommentContainer != null)
                                    {
                                        for (int k = 0; k < rangeCommentContainer.CommentMarker.Comments.Count; k++)
                                        {
                                            commentProperties.Add(rangeCommentContainer.CommentMarker.Comments.GetItem(k));
                                        }
                                    }
                                    commentProperties.Add(comment);
                                    if (rangeCommentContainer != null)
                                    {
                                        this._document.UpdateRangeComment(rangeCommentContainer, commentProperties);
                                    }
                                    else
                                    {
                                        this._document.AddRangeComment(this._activeRange, commentProperties);
                                    }
                                }
                                else
                                {
                                    commentProperties.Add(comment);
                                    this._document.AddRangeComment(this._activeRange, commentProperties);
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            finally
            {
                this._editingView.SideBySideEditor.Target.TrackChanges = trackChanges;
                this._editingView.SideBySideEditor.Target.SetRevisionProtectionEnforced(revisionProtectionEnforced);
                this._editingView.SideBySideEditor.Target.Redraw();
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Routes the Help button through OnHelpRequested, so it shows the same topic as a help
            // key press.
            this.OnHelpRequested(new HelpEventArgs(new System.Drawing.Point(0, 0)));
        }

        private void AddCommentDlg_Load(object sender, EventArgs e)
        {
            // Focus starts in the comment box so the user can type at once.
            this.textBoxComment.Select();
        }

        private void textBoxComment_KeyDown(object sender, KeyEventArgs e)
        {
            // pressing return key should equal an click to the OK button
            if (e.KeyCode == Keys.Return && !e.Shift && !e.Control)
            {
                // Shift+Return and Ctrl+Return don't match the condition, so those key presses
                // stay with the text box.
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
