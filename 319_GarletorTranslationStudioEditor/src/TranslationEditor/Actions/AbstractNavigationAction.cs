using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Extensions;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	/// <summary>
	/// Base of the actions that move to the next or previous comment of the active document's side-by-side view. The
	/// derived action finds the comment's node from the pane the navigation starts from (the focused one, else the
	/// one last active, else the target) and its selection; this base selects the start of the comment found and
	/// keeps it as the active comment, which the next search passes over. When none is found the user is told.
	/// </summary>
	internal abstract class AbstractNavigationAction : AbstractActiveDocumentEditingViewAction
	{
		// The comment last gone to, shared by the next and previous actions as the editor's active comment.
		private static IDocumentComment _activeComment;

		private readonly IMessageService _messageService;

		protected AbstractNavigationAction(string id, string text, IEditorService editorService, IMessageService messageService)
			: base(id, text, editorService)
		{
			_messageService = messageService;
		}

		/// <summary>
		/// The pane the running navigation starts from.
		/// </summary>
		protected NavigationStart NavigationStart { get; private set; }

		/// <summary>
		/// The selection of the pane the running navigation starts from.
		/// </summary>
		protected IContentSelection Selection { get; private set; }

		/// <summary>
		/// The comment last gone to, while it is still a comment of the active document.
		/// </summary>
		protected IDocumentComment ActiveComment
		{
			get { return _activeComment; }
			set { _activeComment = value; }
		}

		protected SideBySideDocumentEditingView View => ActiveEditingView as SideBySideDocumentEditingView;

		protected override bool IsActionEnabled()
		{
			return base.IsActionEnabled() && View != null;
		}

		/// <summary>
		/// The node of the comment to go to, or null when there is none.
		/// </summary>
		protected abstract IAbstractContainerNode ExecuteImplGetComment(SideBySideDocumentEditingView view, ITranslatableDocument doc);

		public override void Execute()
		{
			var view = View;
			var doc = view?.Document;
			if (view?.SideBySideEditor == null || doc == null)
			{
				return;
			}
			var editor = view.SideBySideEditor;
			var startControl = editor.FocusedControl ?? editor.ActiveEditControl ?? editor.Target;
			NavigationStart = startControl == editor.Source ? NavigationStart.Source : NavigationStart.Target;
			Selection = startControl.Selection;
			if (ActiveComment != null && !ReferenceEquals(ActiveComment.Document, doc))
			{
				ActiveComment = null;
			}

			var node = ExecuteImplGetComment(view, doc);
			if (node == null)
			{
				_messageService.ShowInformation(StringResources.CommentsNoFurtherComments);
				return;
			}
			GoToComment(view, doc, node);
		}

		/// <summary>
		/// True when the running navigation starts from the side (source or target) the comment is on.
		/// </summary>
		protected bool IsTheSelectionAndLastCommentFromTheSameSide(bool isSourceComment)
		{
			return (NavigationStart == NavigationStart.Source) == isSourceComment;
		}

		/// <summary>
		/// The target segment of the row the navigation stands on: the one around the start pane's selection (its end
		/// going forwards, its start going backwards), else the active segment.
		/// </summary>
		protected IAbstractContainerNode GetCurrentTargetSegmentContainerNode(bool forwards)
		{
			var view = View;
			var segment = SegmentAroundSelection(forwards);
			if (segment != null && !IsInTree(segment, view.TargetDocument))
			{
				segment = view.TargetDocument.GetSegment(segment.Segment.ParentParagraphUnit.Properties.ParagraphUnitId, segment.Segment.Properties.Id);
			}
			return segment ?? view.ActiveTargetSegment;
		}

		/// <summary>
		/// The source segment of the row the navigation stands on: the one around the start pane's selection (its end
		/// going forwards, its start going backwards), else the active segment's source.
		/// </summary>
		protected IAbstractContainerNode GetCurrentSourceSegmentContainerNode(bool forwards)
		{
			var view = View;
			var source = view.DocumentImpl.NativeBilingualDocument?.Source;
			var segment = SegmentAroundSelection(forwards);
			if (segment != null && source != null && !IsInTree(segment, source))
			{
				segment = DocumentStructureHelper.GetSourceSegmentNode(source, segment);
			}
			return segment ?? view.ActiveSourceSegment;
		}

		private ISegmentContainerNode SegmentAroundSelection(bool forwards)
		{
			var node = forwards ? Selection?.Upto.Node : Selection?.From.Node;
			for (IAbstractNode current = node; current != null; current = current.Parent)
			{
				if (current is ISegmentContainerNode segment)
				{
					return segment;
				}
			}
			return null;
		}

		private static bool IsInTree(IAbstractNode node, IFrameworkDocument document)
		{
			var root = node;
			while (root.Parent != null)
			{
				root = root.Parent;
			}
			return document != null && ReferenceEquals(root, document.RootContainer);
		}

		/// <summary>
		/// Makes the comment's row active and puts the caret of its pane at the start of its content.
		/// </summary>
		private void GoToComment(SideBySideDocumentEditingView view, ITranslatableDocument doc, IAbstractContainerNode node)
		{
			var isSource = !IsInTree(node, view.TargetDocument);
			var control = isSource ? view.SideBySideEditor.Source : view.SideBySideEditor.Target;
			var segment = node as ISegmentContainerNode ?? node.ParentFirstOrDefault<ISegmentContainerNode>();
			if (segment != null)
			{
				var targetSegment = isSource
					? view.TargetDocument.GetSegment(segment.Segment.ParentParagraphUnit.Properties.ParagraphUnitId, segment.Segment.Properties.Id)
					: segment;
				view.ActivateSegment(targetSegment, !isSource, false);
			}
			var start = ContentNodeIterator.GetNextContentNode(node.StartNode);
			if (start != null)
			{
				control.Selection.MoveTo(start is ITextNode text ? new Position(text, 0) : new Position(start), false);
			}
			if (isSource)
			{
				control.Control.Focus();
			}
			ActiveComment = doc.Comments.FirstOrDefault(comment => comment.GetNodes().Contains(node));
		}
	}
}
