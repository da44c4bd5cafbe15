/*
 * Shows a titled list of settings categories and pages that callers fill through AddCategory and
 * AddPage, and raises Selected with the chosen entry's source object when an entry is
 * double-clicked. Each entry is wrapped in a SettingsPageViewElement and held in an observable
 * collection bound as the list's items source, so additions and ClearItems show up without
 * rebinding. After each change, UpdateControls switches the prompt between a choose-one message
 * and a no-settings message and hides the list when it is empty.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using StringResources = Garletor.Desktop.Common.MultilingualResources.StringResources;

namespace Garletor.Desktop.Common.BlankSettings
{
	public partial class BlankSettingsPageView : UserControl
	{
		readonly ObservableCollection<SettingsPageViewElement> _pageViewElements;

		public BlankSettingsPageView()
		{
			InitializeComponent();
			// The collection is created after InitializeComponent so that the named list box
			// exists when it is bound.
			_pageViewElements = new ObservableCollection<SettingsPageViewElement>();
			SettingsListBox.ItemsSource = _pageViewElements;
		}

		public event EventHandler<SelectedEventArgs> Selected;

		public string Title { get => TitleTextBox.Text; set => TitleTextBox.Text = value; }

		public string Message
		{
			get => MessageTextBox.Text;
			set
			{
				MessageTextBox.Text = value;
				// A null or empty message collapses the text box so it takes no layout space.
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
			SelectTextBox.Text = _pageViewElements.Count > 0 ? 
				StringResources.BlankSettingsPageControl_SelectOneOfTheFollowingSettings : 
				StringResources.BlankSettingsPageControl_ThereAreNoSettingsToChangeInThisCategory;
		}

		private void UpdateListViewVisible()
		{
            // Hidden, unlike Collapsed, keeps the empty list's layout space reserved.
            SettingsListBox.Visibility = _pageViewElements.Count > 0 ? 
				Visibility.Visible : 
				Visibility.Hidden;
		}

		public void AddCategory(Platform.Settings.ISettingsPageCategoryReference category)
		{
			// The Id is a fixed prefix joined to the category's Id; for example, Id 5 gives
			// Settings_ListBoxItem5.
			var newItem = new SettingsPageViewElement
			{
				Name = category.Name,
				Source = category,
				Image = category.Icon,
                Id = "Settings_ListBoxItem" + category.Id
            };
			_pageViewElements.Add(newItem);
			UpdateControls();
		}

		public void AddPage(Platform.Settings.ISettingsPageReference page)
		{
			var newItem = new SettingsPageViewElement
			{
				Name = page.Name,
				Source = page,
				Image = page.Icon,
				Id = "Settings_ListBoxItem" + page.Id
            };
			_pageViewElements.Add(newItem);
			UpdateControls();
		}

		private void SettingsListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// Nothing happens when there is no selection or no subscriber, and only the first
			// selected entry is reported.
			if (SettingsListBox.SelectedItems.Count <= 0 || Selected == null) return;
			var selectedItem = (SettingsPageViewElement) SettingsListBox.SelectedItems[0];
			Selected(this, new SelectedEventArgs(selectedItem.Source));
		}
	}
}
