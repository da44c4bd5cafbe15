/*
 * Code-behind for a settings page that lists child categories and pages. AddCategory and AddPage
 * wrap each reference in a SettingsPageViewElement and add it to an observable collection shown by
 * the list box. Every add or clear refreshes the prompt text and the list's visibility.
 * Double-clicking an entry raises Selected with the wrapped reference, and Title and Message pass
 * straight through to text boxes.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.Platform.UI.BlankSettings
{
    public partial class BlankSettingsPageView
    {
        public event EventHandler<SelectedEventArgs> Selected;

        private readonly ObservableCollection<SettingsPageViewElement> _pageViewElements;

        public BlankSettingsPageView()
        {
            InitializeComponent();

            _pageViewElements = new ObservableCollection<SettingsPageViewElement>();
            // The collection is bound once, so later Add and Clear calls show up in the list box
            // without resetting ItemsSource.
            SettingsListBox.ItemsSource = _pageViewElements;
        }

        public string Title
        {
            get => TitleTextBox.Text;
            set => TitleTextBox.Text = value;
        }

	    public string Message
	    {
		    get => MessageTextBox.Text;
		    set
		    {
			    MessageTextBox.Text = value;
			    // An empty or null message collapses the box so it takes no space.
			    MessageTextBox.Visibility = string.IsNullOrEmpty(value) ? Visibility.Collapsed : Visibility.Visible;
		    }
	    }

	    public void ClearItems()
        {
            _pageViewElements.Clear();
			UpdateControls();
		}

        private void UpdateControls()
        {
            UpdateSelectLabelText();
            UpdateListViewVisible();
        }

        private void UpdateSelectLabelText()
        {
            SelectTextBox.Text = _pageViewElements.Count > 0
                                     ? StringResources.BlankSettingsPageControl_SelectOneOfTheFollowingSettings
                                     : StringResources.BlankSettingsPageControl_ThereAreNoSettingsToChangeInThisCategory;
        }

        private void UpdateListViewVisible()
        {
            // Hidden rather than Collapsed keeps the list's layout space when there are no
            // entries.
            SettingsListBox.Visibility = _pageViewElements.Count > 0 ? Visibility.Visible : Visibility.Hidden;
        }

        public void AddCategory(ISettingsPageCategoryReference category)
        {
            // The Id gets a fixed prefix, so a category Id of 7 becomes "Settings_ListBoxItem7";
            // AddPage builds its Id the same way.
            var listBoxItem = new SettingsPageViewElement
            {
                Name = category.Name,
                Source = category,
                Image = category.Icon,
                Id = "Settings_ListBoxItem" + category.Id
            };

            _pageViewElements.Add(listBoxItem);
            UpdateControls();
        }

        public void AddPage(ISettingsPageReference page)
        {
            var listBoxItem = new SettingsPageViewElement
            {
                Name = page.Name,
                Source = page,
                Image = page.Icon,
                Id = "Settings_ListBoxItem" + page.Id
            };

            _pageViewElements.Add(listBoxItem);
            UpdateControls();
        }

        private void SettingsListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only the first selected item is reported, and nothing is raised when nothing is
            // selected or no handler is attached.
            if (SettingsListBox.SelectedItems.Count > 0 && Selected != null)
            {
                var item = SettingsListBox.SelectedItems[0] as SettingsPageViewElement;
                Selected(this, new SelectedEventArgs(item.Source));
            }
        }
    }
}
