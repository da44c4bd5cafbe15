using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.FoldingFilters.Filters;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters
{
	/// <summary>
	/// The editor's display filter: the filter chosen in the gallery and the regular expression of the search box (over
	/// the source or the target text, with or without case). Applying it shows the active document's rows that the
	/// filter lets through and whose text the expression finds, and hides the others; a document that becomes active
	/// gets the current filter.
	/// </summary>
	internal class FoldingFilterProvider : IFoldingFilterProvider
	{
		private readonly IEditorService _editorService;
		private readonly List<IFoldingFilterDropDownElement> _filters;
		private IFoldingFilter _selectedFilter;
		private string _regularExpression = string.Empty;
		private RegexFilterType _regexFilterType = RegexFilterType.Source;

		public FoldingFilterProvider(IEditorService editorService, IEnumerable<IFoldingFilterDropDownElement> filters, IFilterSearchHistoryAutoCompleteCollection filterSearchHistory)
		{
			_editorService = editorService;
			_filters = filters.ToList();
			FilterSearchHistory = filterSearchHistory;
			DefaultFilter = _filters.OfType<ShowAllSegmentsFilter>().FirstOrDefault() ?? (IFoldingFilter)new ShowAllSegmentsFilter();
			_selectedFilter = DefaultFilter;
			_editorService.ActiveDocumentChanged += document => ApplyCurrentFilter();
		}

		public event EventHandler SelectedFilterChanged;

		public event EventHandler RegularExpressionChanged;

		public event EventHandler RegexFilterTypeChanged;

		public IFoldingFilter DefaultFilter { get; }

		public IFoldingFilter SelectedFilter
		{
			get => _selectedFilter;
			set
			{
				var filter = value ?? DefaultFilter;
				if (!ReferenceEquals(filter, _selectedFilter))
				{
					_selectedFilter = filter;
					SelectedFilterChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public string RegularExpression
		{
			get => _regularExpression;
			set
			{
				var expression = value ?? string.Empty;
				if (expression != _regularExpression)
				{
					_regularExpression = expression;
					RegularExpressionChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public RegexFilterType RegexFilterType
		{
			get => _regexFilterType;
			set
			{
				if (value != _regexFilterType)
				{
					_regexFilterType = value;
					RegexFilterTypeChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public bool CaseSensitive { get; set; }

		public IFilterSearchHistoryAutoCompleteCollection FilterSearchHistory { get; }

		/// <summary>
		/// Shows the rows of the active document's view that the filter and the expression let through, hides the others.
		/// An expression that is not valid finds every row.
		/// </summary>
		public void ApplyCurrentFilter()
		{
			var view = (_editorService.ActiveDocument as TranslatableDocument)?.EditingView;
			var target = view?.TargetEditControl;
			if (target == null)
			{
				return;
			}
			var expression = !string.IsNullOrEmpty(RegularExpression) && ValidateRegularExpression(RegularExpression)
				? new Regex(RegularExpression, CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase)
				: null;
			var shown = new List<int>();
			var hidden = new List<int>();
			foreach (var row in target.Rows)
			{
				(IsShown(row, expression, view) ? shown : hidden).Add(row.RowNumber);
			}
			foreach (var control in new[] { view.SourceEditControl, target }.Where(control => control != null))
			{
				control.ShowRows(shown);
				control.HideRows(hidden);
			}
		}

		public bool ValidateRegularExpression(string regexp)
		{
			if (regexp == null)
			{
				return false;
			}
			try
			{
				new Regex(regexp);
				return true;
			}
			catch (ArgumentException)
			{
				return false;
			}
		}

		public IEnumerable<IFoldingFilterDropDownElement> GetVisibleFilters()
		{
			return _filters.Where(filter => filter.Visible).ToList();
		}

		private bool IsShown(IRowInfo row, Regex expression, SideBySideDocumentEditingView view)
		{
			if (!SelectedFilter.SetRowVisibility(row))
			{
				return false;
			}
			if (expression == null)
			{
				return true;
			}
			var segment = row.SegmentContainer;
			if (!row.IsSegment || segment == null)
			{
				return false;
			}
			if (RegexFilterType == RegexFilterType.Source)
			{
				segment = DocumentStructureHelper.GetSourceSegmentNode(view.DocumentImpl.NativeBilingualDocument.Source, segment);
			}
			var text = segment == null ? string.Empty : string.Concat(segment.Segment.AllSubItems.OfType<FileTypeSupport.Framework.BilingualApi.IText>().Select(item => item.Properties.Text));
			return expression.IsMatch(text);
		}
	}
}
