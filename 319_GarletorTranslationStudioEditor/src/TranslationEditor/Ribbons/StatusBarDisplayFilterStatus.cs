/*
 * Shows the editor's current display filter and search (regular expression) filter as two
 * clickable labels in the status bar. The constructor subscribes to the folding filter provider's
 * change events, creates both labels, fills them once and only then adds them to the status bar. A
 * change to the selected filter refreshes the display label, while a change to the regex or its
 * type refreshes the search label. Clicking a label changes no filter itself; it passes its sender
 * and arguments on through ActivateDisplayFilter or ActivateSearchBoxFilter.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.TranslationStudio.Api.Editor;
using System;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Ribbons
{
	public class StatusBarDisplayFilterStatus
	{
		private readonly ICommandBarLabel _currentDisplayFilterStatusLabel;
		private readonly ICommandBarLabel _currentSearchFilterStatusLabel;
		private readonly IFoldingFilterProvider _foldingFilterProvider;

		public event EventHandler ActivateDisplayFilter;

		public event EventHandler ActivateSearchBoxFilter;

		public StatusBarDisplayFilterStatus(IFoldingFilterProvider foldingFilterProvider,
			IStatusBar statusBar,
			IInternalUIFactory internalUIFactory)
		{
			_foldingFilterProvider = foldingFilterProvider;

			_foldingFilterProvider.RegularExpressionChanged += FoldingFilterProviderOnRegularExpressionChanged;
			_foldingFilterProvider.SelectedFilterChanged += FoldingFilterProviderOnSelectedFilterChanged;
			_foldingFilterProvider.RegexFilterTypeChanged += FoldingFilterProviderOnRegexFilterTypeChanged;

			_currentDisplayFilterStatusLabel =
				internalUIFactory.CreateStatusBarLabel("EditorView_CurrentDisplayFilterStatusLabel");
			_currentDisplayFilterStatusLabel.Click += CurrentDisplayFilterStatusLabelOnClick;

			_currentSearchFilterStatusLabel =
				internalUIFactory.CreateStatusBarLabel("EditorView_CurrentSearchFilterStatusLabel");
			_currentSearchFilterStatusLabel.Click += CurrentSearchFilterStatusLabelOnClick;

			// Both labels are filled before they are added, so the status bar does not show them
			// empty at start.
			UpdateCurrentDisplayFilter();
			UpdateCurrentSearchFilter();

			statusBar.Add(_currentDisplayFilterStatusLabel);
			statusBar.Add(_currentSearchFilterStatusLabel);
		}

		private void CurrentSearchFilterStatusLabelOnClick(object sender, EventArgs e)
		{
			// Nothing happens on click if no handler is attached.
			ActivateSearchBoxFilter?.Invoke(sender, e);
		}

		private void CurrentDisplayFilterStatusLabelOnClick(object sender, EventArgs e)
		{
			ActivateDisplayFilter?.Invoke(sender, e);
		}

		private void FoldingFilterProviderOnSelectedFilterChanged(object sender, EventArgs e)
		{
			UpdateCurrentDisplayFilter();
		}

		private void FoldingFilterProviderOnRegularExpressionChanged(object sender, EventArgs e)
		{
			UpdateCurrentSearchFilter();
		}

		private void FoldingFilterProviderOnRegexFilterTypeChanged(object sender, EventArgs e)
		{
			UpdateCurrentSearchFilter();
		}

		private void UpdateCurrentDisplayFilter()
		{
			if (_currentDisplayFilterStatusLabel != null)
			{
				// If no filter is selected, or the selected one is not a drop-down element, the
				// label text is null.
				_currentDisplayFilterStatusLabel.Text = (_foldingFilterProvider.SelectedFilter as IFoldingFilterDropDownElement)?.Name;
				_currentDisplayFilterStatusLabel.ToolTipText = StringResources.EditorView_CurrentDisplayFilterTooltip;
				_currentDisplayFilterStatusLabel.Icon = PluginResources.FoldingFilters_Icon;
			}
		}

		private string GetSearchFilterText(string text)
		{
			// Text of up to 120 characters is shown unchanged.
			if (text.Length <= 120)
			{
				return text;
			}

			// Longer text is cut so that, with the ellipsis appended, the result is exactly 120
			// characters. For an ellipsis of length 3, a 200-character expression becomes its
			// first 117 characters plus the ellipsis.
			return string.Format("{0}{1}", text.Substring(0, 120 - StringResources.Ellipsis.Length),
				StringResources.Ellipsis);
		}

		private void UpdateCurrentSearchFilter()
		{
			if (_currentSearchFilterStatusLabel != null)
			{
				// An empty or whitespace-only expression hides the label, and its text, tooltip
				// and icon below are left as they were.
				_currentSearchFilterStatusLabel.Visible =
					!string.IsNullOrWhiteSpace(_foldingFilterProvider.RegularExpression);

				if (_currentSearchFilterStatusLabel.Visible)
				{
					// The label text may be shortened, but the tooltip carries the full
					// expression.
					_currentSearchFilterStatusLabel.Text = GetSearchFilterText(_foldingFilterProvider.RegularExpression);
					_currentSearchFilterStatusLabel.ToolTipText = _foldingFilterProvider.RegularExpression;
					// Any regex filter type other than Source gets the target icon.
					_currentSearchFilterStatusLabel.Icon =
						_foldingFilterProvider.RegexFilterType == RegexFilterType.Source
							? PluginResources.SourceRegexFoldingFilter
							: PluginResources.TargetRegexFoldingFilter;
				}
			}
		}
	}
}
