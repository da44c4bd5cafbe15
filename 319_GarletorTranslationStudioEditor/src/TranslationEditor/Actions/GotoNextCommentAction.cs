/*
 * Registers the next-comment command and decides where its comment search starts and stops in the
 * side-by-side editor. The metadata class gives the command bar an Id, localized texts, an icon
 * and editor-view placement, with a shortcut users may change. The action, built on the shared
 * navigation base, picks a source-side start node and a target-side end node from either the
 * selection or the current segment. It passes along the editor's active comment only when it
 * belongs to the side the navigation starts on. CommentNavigation.GetNextCommentNode then finds
 * the result.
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

	internal class GotoNextCommentActionInfo : IActionMetaData
	{
        public string Id => "GotoNextCommentAction";
        public string Text => StringResources.GotoNextCommentAction;
		public string TooltipText => StringResources.GotoNextCommentAction_ToolTip;

	    public string Category => StringResources.Category_Editor;
        public System.Drawing.Icon Icon => ImageResources.GotoNextComment;
	    public ActionSize Size => ActionSize.Small;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.EditorView;
	    public string TargetCommandBarSiteId => "EditorView";
	    public bool CanChangeShortcut => true;
	    public bool VisibleToUsers => true;
	    public Type ActionType => typeof(GotoNextCommentAction);
	    public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
	}

    [Shortcut(Keys.Control|Keys.M)]
	internal sealed class GotoNextCommentAction : AbstractNavigationAction
	{
		public GotoNextCommentAction(IEditorService editorService, IMessageService messageService) 
			: base("GotoNextCommentAction", StringResources.GotoNextCommentAction, editorService, messageService)
		{

		}

		protected override void OnInit()
		{
            base.OnInit();

            // Runs after base initialization so the action's state is set up before first use.
            UpdateAction();
		}

		protected override IAbstractContainerNode ExecuteImplGetComment(SideBySideDocumentEditingView view, ITranslatableDocument doc)
		{
			IAbstractNode searchStartSourceNode, searchEndTargetNode;
			IDocumentComment activeComment = null;
			IDocumentComment activeTargetComment = null;

			// When starting on the source side, the source search begins at the selection and is
			// bounded on the target side by the start of the current target segment container;
			// otherwise the roles swap.
			if (NavigationStart == NavigationStart.Source)
			{
				// use the content selection
				searchStartSourceNode = GetNodeToStartSearchFrom(Selection);
				var node = GetCurrentTargetSegmentContainerNode(true);
				searchEndTargetNode = node?.StartNode;

				// also client might be passing a Document Comment via the ActiveComment on the Editor
				if (ActiveComment != null && ActiveComment.IsSource) { activeComment = ActiveComment; }
			}
			else
			{
				// use the current segment/paragraph
				var node = GetCurrentSourceSegmentContainerNode(true);
				// Using NextSibling makes the source search begin after the current source
				// segment; with no container the start stays null.
				searchStartSourceNode = node?.NextSibling;

				searchEndTargetNode = GetNodeToStartSearchFrom(Selection);

				// also client might be passing a Document Comment via the ActiveComment on the Editor
				if (ActiveComment != null && !ActiveComment.IsSource) { activeTargetComment = ActiveComment; }
			}

			return CommentNavigation.GetNextCommentNode(
				searchStartSourceNode,
				searchEndTargetNode,
				doc,
				view.SideBySideEditor.Source,
				view.SideBySideEditor.Target,
				activeComment, activeTargetComment);
		}

		private IAbstractNode GetNodeToStartSearchFrom(IContentSelection selection)
		{
			// If either end of the selection is missing, null is returned and the search gets no
			// start node from the selection.
			if (selection == null || selection.From.Node == null || selection.Upto.Node == null)
			{
				return null;
			}

			// needed to compare the results and to properly handle adjacent comments
			if (CommentNavigation.IsStartOfComment(selection) && ActiveComment != null && IsTheSelectionAndLastCommentFromTheSameSide(ActiveComment.IsSource))
			{
				// Climbs the comment containers while the selection sits at the start of each one.
				// If it reaches the active comment's node, it returns that node so adjacent or
				// nested comments starting at the same point are not matched again.
				for (ICommentContainerNode parentNode = selection.From.Node.Parent as ICommentContainerNode;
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
