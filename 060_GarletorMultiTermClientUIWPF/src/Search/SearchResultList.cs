/*
 * Lists search results as SearchResultItem controls in a list box and reports user choices to the
 * owner through two events. Assigning SearchResults rebuilds every item from the pair's Value and
 * selects the first one. SelectEntry changes the selection while _ignoreSelection is set, so no
 * change event is raised. The selection and focus handlers switch item highlighting on and off.
 * The context menu stays hidden until AddMenuItem is first called, and each click reports the
 * clicked menu item's Tag together with the selected item.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.MultiTerm.Client.UI.WPF.Search
{
    /// <summary>
    /// Interaction logic for SearchResultList.xaml
    /// </summary>
    public partial class SearchResultList : UserControl
    {
        /// <summary>
        /// Only Value is enumerated, so it must be non-null when assigned.
        /// </summary>
        private KeyValuePair<string, ReadOnlyCollection<Api.Search.SearchResult>> _searchResults;
        private List<KeyValuePair<string, object>> _menuItems = new List<KeyValuePair<string, object>>();
        /// <summary>
        /// True only while SelectEntry runs, so the selection handler returns early for selection
        /// changes made by code.
        /// </summary>
        private bool _ignoreSelection;

        public delegate void SearchResultChangedHandler(Api.Search.SearchResult searchResult);
        /// <summary>
        /// Raised with the newly selected result only when the selection is not suppressed and an
        /// item is selected.
        /// </summary>
        public event SearchResultChangedHandler SearchResultChangedEvent;
        public delegate void ContextMenuSelectedHandler(object tag, SearchResultItem item);
        public event ContextMenuSelectedHandler ContextMenuSelected;

        public SearchResultList()
        {
            InitializeComponent();
            RightClickMenu.Visibility = Visibility.Hidden;
            searchResultsListBox.Focus();
        }

        public KeyValuePair<string, ReadOnlyCollection<Api.Search.SearchResult>> SearchResults
        {
            get { return _searchResults; }
            set 
            { 
                _searchResults = value;
                PopulateSearchResults();
            }
        }

        public void FocusResults()
        {
            searchResultsListBox.Focus();
        }

        /// <summary>
        /// An item matches only when both EntryId and PhysicalTermbaseName agree, so an equal entry
        /// id in another termbase is skipped. If nothing matches, index stays -1 and the selection
        /// is cleared.
        /// </summary>
        public void SelectEntry(Api.Entry entry, Api.Termbase termbase)
        {
            // Set before SelectedIndex changes so that searchResultsListBox_SelectionChanged
            // neither raises the event nor updates highlighting.
            _ignoreSelection = true;
            int index = -1;
            for (int i = 0; i < searchResultsListBox.Items.Count; i++)
            {
                SearchResultItem item = (SearchResultItem)searchResultsListBox.Items[i];
                if (item.SearchResult.EntryId == entry.Id && item.SearchResult.PhysicalTermbaseName == termbase.PhysicalName)
                {
                    index = i;
                    break;
                }
            }
            searchResultsListBox.SelectedIndex = index;
            _ignoreSelection = false;
        }

        public void AddMenuItem(string text, object tag)
        {
            AddMenuItem(text, tag, null);
        }

        public void AddMenuItem(string text, object tag, System.Drawing.Bitmap bitmap)
        {
            // Only the first added item changes visibility, so a list with no menu entries never
            // shows an empty menu.
            if (RightClickMenu.Visibility == Visibility.Hidden)
            {
                RightClickMenu.Visibility = Visibility.Visible;
            }
            MenuItem item = new MenuItem();
            if (bitmap != null)
            {
                item.Icon = Controls.SharedUi.ImageFromBitmap(bitmap);
            }
            item.Header = text;
	        item.Tag = tag;
            item.Margin = new System.Windows.Thickness(3);
            // All menu items share one handler, which tells them apart by their Tag.
            item.Click += new System.Windows.RoutedEventHandler(ContextMenu_Click);
            RightClickMenu.Items.Add(item);
        }

        private void PopulateSearchResults()
        {
            searchResultsListBox.Items.Clear();
            foreach (Api.Search.SearchResult result in _searchResults.Value)
            {
                SearchResultItem item = new SearchResultItem();
                item.SearchResult = result;
                searchResultsListBox.Items.Add(item);
            }
            if (searchResultsListBox.Items.Count > 0)
            {
                // Selecting the first item raises SelectionChanged, so the owner is told about the
                // top result and it is highlighted. An empty result set leaves nothing selected.
                searchResultsListBox.SelectedItem = searchResultsListBox.Items[0];
            }
        }

        private void searchResultsListBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (_ignoreSelection)
            {
                return;
            }
            // Highlighting happens only when a subscriber exists. For example, moving from item A
            // to item B highlights B and clears A, which arrives in RemovedItems.
            if (SearchResultChangedEvent != null && searchResultsListBox.SelectedItem != null)
            {
                SearchResultItem item = (SearchResultItem)searchResultsListBox.SelectedItem;
                SearchResultChangedEvent(item.SearchResult);
                item.Highlight(true);
                if (e.RemovedItems.Count > 0)
                {
                    ((SearchResultItem)e.RemovedItems[0]).Highlight(false);
                }
            }
        }

        private void ContextMenu_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // This is null when nothing is selected and is passed on as it is.
            SearchResultItem item = (SearchResultItem)searchResultsListBox.SelectedItem;
            ContextMenuSelected?.Invoke(((MenuItem)sender).Tag, item);
        }

        /// <summary>
        /// Clears the selected item's highlight while the list is unfocused. The GotFocus handler
        /// below restores it.
        /// </summary>
        private void searchResultsListBox_LostFocus(object sender, RoutedEventArgs e)
        {
            SearchResultItem item = (SearchResultItem)searchResultsListBox.SelectedItem;
            if (item != null)
            {
                item.Highlight(false);
            }
        }

        private void searchResultsListBox_GotFocus(object sender, RoutedEventArgs e)
        {
            SearchResultItem item = (SearchResultItem)searchResultsListBox.SelectedItem;
            if (item != null)
            {
                item.Highlight(true);
            }
        }
    }
}
