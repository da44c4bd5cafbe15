/*
 * Shows one search result as a label inside a user control. Assigning SearchResult stores the
 * result, builds a tooltip from a localized format string filled with the score and termbase name,
 * and puts the result text in the label. Highlight only switches the label's text brush, so the
 * owning list calls it as selection and focus change.
 */
using System.Windows;
using System.Windows.Controls;

namespace Garletor.MultiTerm.Client.UI.WPF.Search
{
    /// <summary>
    /// Interaction logic for SearchResultItem.xaml
    /// </summary>
    public partial class SearchResultItem : UserControl
    {
        private Api.Search.SearchResult _SearchResult;

        public SearchResultItem()
        {
            InitializeComponent();
        }

        public Api.Search.SearchResult SearchResult
        {
            get { return _SearchResult; }
            set 
            { 
                _SearchResult = value;
                // The assigned value must be non-null, because Score and TermbaseName are read
                // from it here before the label is drawn.
                ToolTip = Controls.SharedUi.GetTooltipContent(string.Format(Core.Resources.ResourceLibrary.GetString("Searchresult_Tip"), _SearchResult.Score, _SearchResult.TermbaseName)); 
                DrawSearchResult();
            }
        }

        private void DrawSearchResult()
        {
            searchResultLabel.Content = _SearchResult.Text;
        }

        /// <summary>
        /// True uses the system highlight-text brush and false the normal control-text brush; no
        /// state is kept, so repeated calls with the same value change nothing.
        /// </summary>
        public void Highlight(bool doHighlight)
        {
            if (doHighlight)
            {
                searchResultLabel.Foreground = SystemColors.HighlightTextBrush;
            }
            else
            {
                searchResultLabel.Foreground = SystemColors.ControlTextBrush;
            }
        }
    }
}
