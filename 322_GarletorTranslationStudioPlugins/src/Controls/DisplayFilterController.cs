using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.Desktop.Platform;
using Garletor.DesktopEditor.EditorApi;
using Garletor.DesktopEditor.EditorApi.Extensions;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Extensions;
using Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Helpers;

namespace Garletor.TranslationStudio.Plugins.AdvancedDisplayFilter.Controls
{
	/// <summary>
	/// The advanced display filter's view part: it keeps the filter (a text or regular expression searched in the
	/// source or the target of each segment) and applies it to the active document's side-by-side editing view, where
	/// the rows of the segments that don't match are hidden, on both sides. The filter's actions work through it.
	/// </summary>
	public class DisplayFilterController : AbstractViewPart
	{
		private readonly IEditorService _editorService;
		private DisplayFilterControl _control;
		private SearchLocation _searchLocation = SearchLocation.Source;

		public DisplayFilterController(IEditorService editorService)
		{
			_editorService = editorService;
			_editorService.ActiveDocumentChanged += EditorService_ActiveDocumentChanged;
		}

		/// <summary>
		/// Raised when the filter is applied or cleared, or when its search location changes.
		/// </summary>
		public event EventHandler FilterChanged;

		/// <summary>
		/// Raised when the editor's active document changes.
		/// </summary>
		public event EventHandler ActiveDocumentChanged;

		public string SearchText { get; set; } = string.Empty;

		public bool UseRegularExpression { get; set; }

		/// <summary>
		/// The comment the add comment action puts on the filtered segments.
		/// </summary>
		public string CommentText { get; set; } = string.Empty;

		public bool CaseSensitive { get; set; }

		public SearchLocation SearchLocation
		{
			get => _searchLocation;
			set
			{
				if (_searchLocation != value)
				{
					_searchLocation = value;
					OnFilterChanged();
				}
			}
		}

		/// <summary>
		/// True while the active document's view shows only the segments the filter takes.
		/// </summary>
		public bool IsFilterActive { get; private set; }

		public ITranslatableDocument ActiveDocument => _editorService.ActiveDocument as ITranslatableDocument;

		public override IInternalUIControl GetControl()
		{
			return _control ?? (_control = new DisplayFilterControl(this));
		}

		/// <summary>
		/// Whether the segment pair's source or target (as <see cref="SearchLocation"/> says) holds the search text; an
		/// empty search text takes every pair. Throws <see cref="ArgumentException"/> for an invalid regular expression.
		/// </summary>
		public bool IsMatch(ISegmentPair segmentPair)
		{
			if (string.IsNullOrEmpty(SearchText))
			{
				return true;
			}

			var segment = SearchLocation == SearchLocation.Source ? segmentPair?.Source : segmentPair?.Target;
			var text = segment == null ? string.Empty : GetPlainText(segment);
			if (UseRegularExpression)
			{
				return Regex.IsMatch(text, SearchText, CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
			}

			return text.IndexOf(SearchText, CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) >= 0;
		}

		/// <summary>
		/// Hides the rows of the active document's segments that the filter doesn't take, and the rows that hold no
		/// segment; the others are shown. Returns the number of segments shown.
		/// </summary>
		public int ApplyFilter()
		{
			if (UseRegularExpression)
			{
				// An invalid expression is reported before any row changes.
				new Regex(SearchText ?? string.Empty);
			}

			var view = ActiveView;
			if (view == null)
			{
				return 0;
			}

			var shownSegments = new HashSet<string>();
			foreach (var row in view.TargetEditControl.Rows.Where(row => row.IsSegment))
			{
				var segmentPair = row.GetSegmentPair();
				if (segmentPair != null && IsMatch(segmentPair))
				{
					shownSegments.Add(GetSegmentKey(row));
				}
			}

			view.TargetEditControl.SetRowsVisibility(row => row.IsSegment && shownSegments.Contains(GetSegmentKey(row)));
			view.SourceEditControl.SetRowsVisibility(row => row.IsSegment && shownSegments.Contains(GetSegmentKey(row)));
			IsFilterActive = true;
			OnFilterChanged();
			return shownSegments.Count;
		}

		/// <summary>
		/// Shows every row of the active document's view again.
		/// </summary>
		public void ClearFilter()
		{
			var view = ActiveView;
			if (view != null)
			{
				view.TargetEditControl.SetRowsVisibility(row => true);
				view.SourceEditControl.SetRowsVisibility(row => true);
			}

			IsFilterActive = false;
			OnFilterChanged();
		}

		/// <summary>
		/// Filters on the text selected in the active view: the side the selection is in (the one with the focus when
		/// both have one) becomes the search location. Nothing happens when no text is selected.
		/// </summary>
		public void FilterSelection()
		{
			var view = ActiveView;
			if (view == null)
			{
				return;
			}

			var controls = new[] { view.TargetEditControl, view.SourceEditControl }.Where(editControl => editControl != null).ToList();
			var control = controls.FirstOrDefault(editControl => editControl.Focused && !string.IsNullOrEmpty(GetSelectedText(editControl)))
				?? controls.FirstOrDefault(editControl => !string.IsNullOrEmpty(GetSelectedText(editControl)));
			if (control == null)
			{
				return;
			}

			var selectedText = GetSelectedText(control);

			SearchText = selectedText;
			UseRegularExpression = false;
			_searchLocation = control.IsSource ? SearchLocation.Source : SearchLocation.Target;
			_control?.UpdateFromController();
			ApplyFilter();
		}

		/// <summary>
		/// Adds a comment with the text to the target of every segment the view shows, as one undo step. Returns the
		/// number of segments commented.
		/// </summary>
		public int AddCommentToFilteredSegments(string commentText, string author)
		{
			var document = ActiveDocument;
			if (document == null || string.IsNullOrEmpty(commentText))
			{
				return 0;
			}

			var itemFactory = new DocumentItemFactory();
			var segmentPairs = document.GetFilteredSegmentPairs().Where(segmentPair => segmentPair != null).ToList();
			document.BeginCompositeCommand(StringResources.AddCommentOperationName);
			try
			{
				foreach (var segmentPair in segmentPairs)
				{
					// The pair is edited in a copy of its paragraph unit, so the helper finds what changed against the
					// document's own pair.
					var paragraphUnit = (IParagraphUnit)segmentPair.Target.ParentParagraphUnit.Clone();
					var editedPair = paragraphUnit.GetSegmentPair(segmentPair.Properties.Id);
					var commentProperties = itemFactory.PropertiesFactory.CreateCommentProperties();
					commentProperties.Add(itemFactory.PropertiesFactory.CreateComment(commentText, author, Severity.Low));
					var commentMarker = itemFactory.CreateCommentMarker(commentProperties);
					editedPair.Target.MoveAllItemsTo(commentMarker);
					editedPair.Target.Add(commentMarker);
					document.UpdateSegmentPair(editedPair);
				}
			}
			finally
			{
				document.EndCompositeCommand();
			}

			return segmentPairs.Count;
		}

		public override void Dispose()
		{
			_editorService.ActiveDocumentChanged -= EditorService_ActiveDocumentChanged;
			_control?.Dispose();
			_control = null;
			base.Dispose();
		}

		private ISideBySideDocumentEditingView ActiveView => ActiveDocument?.ActiveView?.DocumentView as ISideBySideDocumentEditingView;

		private void EditorService_ActiveDocumentChanged(Api.Editor.IDocument document)
		{
			// A newly activated document shows all its rows.
			IsFilterActive = false;
			ActiveDocumentChanged?.Invoke(this, EventArgs.Empty);
			OnFilterChanged();
		}

		private void OnFilterChanged()
		{
			FilterChanged?.Invoke(this, EventArgs.Empty);
		}

		private static string GetSegmentKey(IRowInfo row)
		{
			var segment = row.SegmentContainer?.Segment;
			return segment?.ParentParagraphUnit?.Properties.ParagraphUnitId + "/" + segment?.Properties?.Id;
		}

		private static string GetPlainText(ISegment segment)
		{
			var text = new StringBuilder();
			foreach (var textItem in segment.AllSubItems.OfType<IText>())
			{
				text.Append(textItem.Properties.Text);
			}

			return text.ToString();
		}

		private static string GetSelectedText(IFrameworkEditControl control)
		{
			if (control?.Selection == null || control.Selection.IsEmpty)
			{
				return null;
			}

			using (var fragment = control.CopySelection())
			{
				var visitor = new PlainTextExtractionVisitor();
				foreach (var node in fragment.OfType<INode>())
				{
					node.AcceptNodeVisitor(visitor);
				}

				return visitor.Result.ToString().Trim();
			}
		}
	}
}
