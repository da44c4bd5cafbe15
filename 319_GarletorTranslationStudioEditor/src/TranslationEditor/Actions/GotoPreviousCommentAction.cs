/*
 * Registers the previous-comment command and works out the bounds for a backward comment search in
 * the side-by-side editor. The metadata class supplies the command bar with an Id, localized
 * texts, an icon, editor-view placement and a changeable shortcut. The action picks a source-side
 * start node and a target-side end node from the selection or the current segment, depending on
 * where navigation starts. It forwards the active comment only from that side.
 * CommentNavigation.GetPreviousCommentNode does the actual search.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Editor.Comments;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	internal class GotoPreviousCommentActionInfo : IActionMetaData
	{
        public string Id => "GotoPreviousCommentAction";
        public string Text => StringResources.GotoPreviousCommentAction;
		public string TooltipText => StringResources.GotoPreviousCommentAction_ToolTip;

	    public string Category => StringResources.Category_Editor;
        public System.Drawing.Icon Icon => ImageResources.GotoPreviousComment;
	    public ActionSize Size => ActionSize.Small;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.EditorView;
        public string TargetCommandBarSiteId => "EditorView";
	    public bool CanChangeShortcut => true;
	    public bool VisibleToUsers => true;
	    public Type ActionType => typeof(GotoPreviousCommentAction);
	    public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

	[Shortcut(Keys.Control | Keys.Shift | Keys.M)]
	internal sealed class GotoPreviousCommentAction : AbstractNavigationAction
	{
		public GotoPreviousCommentAction(IEditorService editorService, IMessageService messageService) 
			: base("GotoPreviousCommentAction", StringResources.GotoPreviousCommentAction, editorService, messageService)
		{

		}

		protected override void OnInit()
		{
            base.OnInit();

            UpdateAction();
		}

		protected override IAbstractContainerNode ExecuteImplGetComment(SideBySideDocumentEditingView view, ITranslatableDocument doc)
		{
			IAbstractNode searchStartSourceNode = null;
			IAbstractNode searchEndTargetNode = null;
			IDocumentComment activeComment = null;
			IDocumentComment activeTargetComment = null;

			// This reverses the next-comment logic. Starting on the source side, the target bound
			// is the sibling before the current target segment container. Starting on the target
			// side, the source search begins at that container's end node.
			if (NavigationStart == NavigationStart.Source)
			{
				searchStartSourceNode = GetNodeToStartSearchFrom(Selection, doc);
				var node = GetCurrentTargetSegmentContainerNode(false);
				searchEndTargetNode = node?.PreviousSibling;

				// also client might be passing a Document Comment via the ActiveComment on the Editor
				if (ActiveComment != null && ActiveComment.IsSource) { activeComment = ActiveComment; }
			}
			else
			{
				// use the current segment/paragraph
				var node = GetCurrentSourceSegmentContainerNode(false);
				searchStartSourceNode = node?.EndNode;

				searchEndTargetNode = GetNodeToStartSearchFrom(Selection, doc);

				// also client might be passing a Document Comment via the ActiveComment on the Editor
				if (ActiveComment != null && !ActiveComment.IsSource) { activeTargetComment = ActiveComment; }
			}

			return CommentNavigation.GetPreviousCommentNode(
				searchStartSourceNode,
				searchEndTargetNode, 
				doc, 
				view.SideBySideEditor.Source, 
				view.SideBySideEditor.Target, 
				activeComment, activeTargetComment);
		}

		private IAbstractNode GetNodeToStartSearchFrom(IContentSelection selection, ITranslatableDocument doc)
		{
			// An incomplete selection returns null, leaving that side of the search without a
			// node.
			if (selection == null || selection.From.Node == null || selection.Upto.Node == null)
			{
				return null;
			}

			// needed to compare the results and to properly handle adjacent comments
			if (ActiveComment != null && IsTheSelectionAndLastCommentFromTheSameSide(ActiveComment.IsSource) && 
				ActiveComment.Node is IParagraphUnitContainerNode && CommentNavigation.IsDescendantOf(ActiveComment.Node, selection.From.Node))
			{
				return ActiveComment.Node;
			}

			if (CommentNavigation.IsStartOfComment(selection) && ActiveComment != null && IsTheSelectionAndLastCommentFromTheSameSide(ActiveComment.IsSource))
			{
				// Walks up the comment containers while the selection is at the start of each. It
				// returns the active comment's node if met and stops at the first parent that is
				// not a comment container or does not begin there.
				for(ICommentContainerNode parentNode = selection.From.Node.Parent as ICommentContainerNode;
					parentNode != null;
					parentNode = parentNode.Parent as ICommentContainerNode)
				{
					if (parentNode == ActiveComment.Node)
					{
						return parentNode;
					}
					if (!(parentNode.Parent is ICommentContainerNode) || !CommentNavigation.IsStartOfCommentNode(parentNode.Parent, parentNode))
					{
						break;
					}
				}
			}

			//Otherwise ... from is just from
			return selection.From.Node;
		}
	}
}
