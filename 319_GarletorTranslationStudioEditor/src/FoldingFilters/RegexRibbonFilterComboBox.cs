/*
 * Connects a ribbon search combo box to the folding filter provider. A search writes the typed
 * text to the provider's regular expression, and a changed expression is written back to the box.
 * The box's items mirror the filter search history and are refilled, newest first, each time the
 * history raises DataUpdated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters
{
    public class RegexRibbonFilterComboBox
    {
        private readonly IFoldingFilterProvider _foldingFilterProvider;
        private readonly ICommandBarSearchComboBox _comboBox;
        
        public event EventHandler Search;

        public RegexRibbonFilterComboBox(IFoldingFilterProvider foldingFilterProvider, ICommandBarSearchComboBox comboBox)
        {
            _foldingFilterProvider = foldingFilterProvider;
            _comboBox = comboBox;
            _comboBox.InactiveText = StringResources.RegexRibbonFilterControl_Search;
            _comboBox.AutoComplete = AutoCompleteType.Suggest;
            _comboBox.Search += ComboBoxOnSearch;
            _foldingFilterProvider.RegularExpressionChanged += FoldingFilterProvider_RegularExpressionChanged;
            BindDataSource(_foldingFilterProvider.FilterSearchHistory);
        }

        /// <summary>
        /// Nothing happens when Search has no subscribers. Otherwise the provider's expression is
        /// set before the subscribers are told.
        /// </summary>
        private void ComboBoxOnSearch(object sender, EventArgs e)
        {
            if (Search != null)
            {
                _foldingFilterProvider.RegularExpression = _comboBox.Text;
                Search(sender, e);
            }
        }

        /// <summary>
        /// The typed text is saved before Items.Clear and restored afterwards. Empty text instead
        /// clears the selection by setting index -1.
        /// </summary>
        private void BindDataSource(IFilterSearchHistoryAutoCompleteCollection history)
        {
            var text = _comboBox.Text;
            _comboBox.Items.Clear();
            // Unsubscribing first keeps exactly one handler attached, however often the list is
            // rebound.
            history.DataUpdated -= FilterSearchHistory_DataUpdated;
            if (history is IList<string>)
            {
                var collection = history as IList<string>;
                // The history is typed as IList<string>, so LINQ Reverse yields a reversed
                // sequence without reordering the history itself. A history that is not an
                // IList<string> leaves the box empty.
                foreach (var x in collection.Reverse())
                {
                    _comboBox.Items.Add(x);
                }
            }

            if (string.IsNullOrEmpty(text))
            {
                _comboBox.SelectedIndex = -1;
            }
            else
            {
                _comboBox.Text = text;
            }
            history.DataUpdated += FilterSearchHistory_DataUpdated;
        }

        private void FilterSearchHistory_DataUpdated(object sender, EventArgs e)
        {
            BindDataSource(_foldingFilterProvider.FilterSearchHistory);
        }

        private void FoldingFilterProvider_RegularExpressionChanged(object sender, EventArgs e)
        {
            // The text is written only when it differs, and a null expression becomes an empty
            // string.
            if (_comboBox.Text != _foldingFilterProvider.RegularExpression)
            {
                _comboBox.Text = string.IsNullOrEmpty(_foldingFilterProvider.RegularExpression) ? string.Empty : _foldingFilterProvider.RegularExpression;
            }
        }

        public void Activate()
        {
            _comboBox?.SetFocus();
        }
    }
}
