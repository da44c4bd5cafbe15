using System.Collections.Generic;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.Comments
{
	/// <summary>
	/// Adds, edits and deletes the comments of the editor's documents. A comment in a segment is changed by writing the
	/// segment's content again, changed, as one edit that can be undone; a comment of a file or paragraph lives in its
	/// properties, which are changed in place (the document becomes dirty). Adding and editing ask the user for the text
	/// and severity in the edit comment dialog; an added comment takes the whole of the active target segment.
	/// </summary>
	internal class CommentOperationExecuter : ICommentOperationExecuter
	{
		private readonly IEditorService _editorService;

		public CommentOperationExecuter(IEditorService editorService)
		{
			_editorService = editorService;
		}

		/// <summary>
		/// The font adapting service the dialog takes its font size from, resolved as a dialog opens: the service's
		/// type names WPF's in its signatures, so it isn't loaded where WPF is missing (under Mono) until then.
		/// </summary>
		private static Util.IAdaptFontService AdaptFontService => Garletor.Desktop.Platform.PluginManagement.StudioPluginManager.Resolve<Util.IAdaptFontService>();

		public void AddComment(ITranslatableDocument document)
		{
			var translatable = document as TranslatableDocument;
			var segment = translatable?.EditingView?.ActiveTargetSegment;
			if (segment == null)
			{
				return;
			}
			var dialog = new EditCommentDlgWPF { WindowTitle = StringResources.EditCommentDlg_Title_AddComment };
			dialog.Setup(AdaptFontService);
			if (dialog.ShowDialog() != true || string.IsNullOrWhiteSpace(dialog.Comment))
			{
				return;
			}
			AddSegmentComment(translatable, segment, dialog.Comment, ToSeverity(dialog.SelectedItem));
		}

		public void EditComment(IDocumentComment comment)
		{
			if (comment == null || comment.IsLocked())
			{
				return;
			}
			var dialog = new EditCommentDlgWPF();
			dialog.Setup(comment.Text, ToSeverityLevel(comment.Severity), AdaptFontService);
			if (dialog.ShowDialog() != true || string.IsNullOrWhiteSpace(dialog.Comment))
			{
				return;
			}
			AddCommentVersion(comment, dialog.Comment, ToSeverity(dialog.SelectedItem));
		}

		public void DeleteComment(IDocumentComment comment)
		{
			if (comment?.Document is TranslatableDocument document)
			{
				Delete(document, new[] { comment }, StringResources.TranslatableDocument_DeleteComment_OperationName);
			}
		}

		public void DeleteAllComments(ITranslatableDocument document)
		{
			if (document is TranslatableDocument translatable)
			{
				var comments = translatable.Comments.Where(comment => !comment.IsSource && !comment.IsLocked()).ToList();
				Delete(translatable, comments, StringResources.TranslatableDocument_DeleteAllComments_OperationName);
			}
		}

		/// <summary>
		/// True while the active view shows the original of the tracked changes, where comments are not changed.
		/// </summary>
		public bool IsShowOriginalEnabled()
		{
			var view = (_editorService.ActiveDocument as TranslatableDocument)?.EditingView;
			return view?.SideBySideEditor != null && view.SideBySideEditor.ShowTrackedChanges == MarkupDisplayMode.ShowOriginal;
		}

		/// <summary>
		/// Wraps the target segment's content in a new comment, as one edit.
		/// </summary>
		internal static void AddSegmentComment(TranslatableDocument document, ISegmentContainerNode targetSegment, string text, Severity severity)
		{
			var target = document.NativeBilingualDocument.Target;
			RewriteSegments(document, false, new[] { targetSegment }, StringResources.TranslatableDocument_AddComment_OperationName, (segmentNode, segment) =>
			{
				var comments = target.PropertiesFactory.CreateCommentProperties();
				comments.Add(target.PropertiesFactory.CreateComment(text, System.Environment.UserName, severity));
				var marker = target.ItemFactory.CreateCommentMarker(comments);
				foreach (var item in segment.ToList())
				{
					item.RemoveFromParent();
					marker.Add(item);
				}
				segment.Add(marker);
			});
		}

		/// <summary>
		/// Adds the text as the comment's newest version (numbered on from its versions).
		/// </summary>
		private static void AddCommentVersion(IDocumentComment comment, string text, Severity severity)
		{
			var document = comment.Document as TranslatableDocument;
			var framework = comment.IsSource ? document?.NativeBilingualDocument?.Source : document?.NativeBilingualDocument?.Target;
			if (framework == null)
			{
				return;
			}
			var version = framework.PropertiesFactory.CreateComment(text, System.Environment.UserName, severity);
			version.Version = (comment.VersionCount + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
			ChangeComments(document, new[] { comment }, StringResources.CommentActionEdit, comments => comments.Add((IComment)version.Clone()));
		}

		/// <summary>
		/// Takes the comments out of the document: a comment in a segment gives its content back to the segment.
		/// </summary>
		private static void Delete(TranslatableDocument document, IList<IDocumentComment> comments, string operationName)
		{
			ChangeComments(document, comments, operationName, null);
		}

		/// <summary>
		/// Changes each node's comment properties with <paramref name="change"/>, or, when it is null, removes the comment.
		/// The comments of a side's segments are written as one edit.
		/// </summary>
		private static void ChangeComments(TranslatableDocument document, IList<IDocumentComment> comments, string operationName, System.Action<ICommentProperties> change)
		{
			if (document?.NativeBilingualDocument == null || comments.Count == 0)
			{
				return;
			}
			var changedInPlace = false;
			foreach (var side in new[] { true, false })
			{
				var markers = new Dictionary<ISegmentContainerNode, List<int>>();
				foreach (var node in comments.Where(comment => comment.IsSource == side).SelectMany(comment => comment.GetNodes()))
				{
					if (node is ICommentContainerNode commentNode && commentNode.ParentFirstOrDefault<ISegmentContainerNode>() is ISegmentContainerNode segment)
					{
						var index = segment.Segment.AllSubItems.OfType<ICommentMarker>().ToList().FindIndex(marker => ReferenceEquals(marker.Comments, commentNode.CommentMarker.Comments));
						if (index >= 0)
						{
							if (!markers.TryGetValue(segment, out var indexes))
							{
								markers[segment] = indexes = new List<int>();
							}
							indexes.Add(index);
						}
					}
					else
					{
						changedInPlace |= ChangeInPlace(node, change);
					}
				}
				if (markers.Count > 0)
				{
					RewriteSegments(document, side, markers.Keys.ToList(), operationName, (segmentNode, segment) =>
					{
						var all = segment.AllSubItems.OfType<ICommentMarker>().ToList();
						foreach (var marker in markers[segmentNode].Select(index => all[index]).ToList())
						{
							if (change == null)
							{
								Unwrap(marker);
							}
							else
							{
								marker.Comments = (ICommentProperties)marker.Comments.Clone();
								change(marker.Comments);
							}
						}
					});
				}
			}
			if (changedInPlace)
			{
				document.NativeBilingualDocument.IsDirty = true;
				document.EditingView?.Refresh();
			}
		}

		/// <summary>
		/// Changes (or removes) the comment properties of a file, a paragraph or a comment outside the segments.
		/// </summary>
		private static bool ChangeInPlace(IAbstractContainerNode node, System.Action<ICommentProperties> change)
		{
			switch (node)
			{
				case IFileContainerNode file when file.FileProperties?.Comments != null:
					if (change == null)
					{
						file.FileProperties.Comments = null;
					}
					else
					{
						change(file.FileProperties.Comments);
					}
					return true;
				case IParagraphUnitContainerNode paragraph when paragraph.ParagraphUnit?.Properties?.Comments != null:
					if (change == null)
					{
						paragraph.ParagraphUnit.Properties.Comments = null;
					}
					else
					{
						change(paragraph.ParagraphUnit.Properties.Comments);
					}
					return true;
				case ICommentContainerNode comment when comment.CommentMarker?.Comments != null:
					if (change == null)
					{
						foreach (var version in comment.CommentMarker.Comments.Comments.ToList())
						{
							comment.CommentMarker.Comments.Delete(version);
						}
					}
					else
					{
						change(comment.CommentMarker.Comments);
					}
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Writes each segment of the side again, as <paramref name="edit"/> changes a copy of it, in one edit.
		/// </summary>
		internal static void RewriteSegments(TranslatableDocument document, bool isSource, IList<ISegmentContainerNode> segments, string operationName, System.Action<ISegmentContainerNode, ISegment> edit)
		{
			var framework = isSource ? document.NativeBilingualDocument.Source : document.NativeBilingualDocument.Target;
			document.BeginCompositeCommand(operationName);
			try
			{
				foreach (var segmentNode in segments)
				{
					var copy = (ISegment)segmentNode.Segment.Clone();
					edit(segmentNode, copy);
					framework.MoveActiveRange(TranslatableDocument.SegmentRangeOf(segmentNode));
					using (var fragment = framework.CreateDocumentFragment())
					{
						foreach (var item in copy.ToList())
						{
							fragment.Add(fragment.NodeFactory.CreateNode(item));
						}
						framework.Replace(fragment);
					}
				}
			}
			finally
			{
				document.EndCompositeCommand();
			}
		}

		private static void Unwrap(ICommentMarker marker)
		{
			var parent = marker.Parent;
			var index = marker.IndexInParent;
			var content = marker.ToList();
			marker.RemoveFromParent();
			foreach (var item in content)
			{
				item.RemoveFromParent();
				parent.Insert(index++, item);
			}
		}

		private static Severity ToSeverity(SeverityLevel level)
		{
			switch ((SeverityEnum)(level?.Id ?? (int)SeverityEnum.Info))
			{
				case SeverityEnum.Error:
					return Severity.High;
				case SeverityEnum.Warn:
					return Severity.Medium;
				default:
					return Severity.Low;
			}
		}

		private static int ToSeverityLevel(Severity severity)
		{
			switch (severity)
			{
				case Severity.High:
					return (int)SeverityEnum.Error;
				case Severity.Medium:
					return (int)SeverityEnum.Warn;
				default:
					return (int)SeverityEnum.Info;
			}
		}
	}
}
