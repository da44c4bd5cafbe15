/*
 * Drives the options dialog. The constructor prepares the view model from the "optionsViewModel"
 * resource and then restores the page shown last. Tag strings on the tree view items decide which
 * content grid and sub-grid are visible. That string is kept in a static field, so a later
 * OptionsWindow opens on the same page. The languages combo box gets typed-prefix autocomplete,
 * and a one-second timer clears the typed text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.Core.Globalization;
using Garletor.Utilities.TWindow.ViewModels;

namespace Garletor.Utilities.TWindow.Views
{
	public partial class OptionsWindow
	{		
		/// <summary>
		/// Shared by all instances and null until a tree item is picked, which sends SelectTreeItem
		/// to its default translation-provider page.
		/// </summary>
		private static string lastSelectedTreeItem = null;
		/// <summary>
		/// About one second after it is started, its handler empties langLanguageString, so the
		/// next key starts a new prefix.
		/// </summary>
		System.Timers.Timer langTimer = new System.Timers.Timer(1000);
		string langLanguageString = string.Empty;
		OptionsViewModel viewModel;
		
		public OptionsWindow()
		{
			InitializeComponent();
            InitializeDragging();
			this.viewModel = this.Resources["optionsViewModel"] as OptionsViewModel;
			viewModel.Window = this;
			viewModel.InitializeTranslationProviderSelector();
			
			// The penalties sub-grid starts hidden; SelectTreeItem below decides which panels end
			// up visible.
			penaltiesSubGrid.Visibility = System.Windows.Visibility.Collapsed;
			
			// Preselects the first combo box entry, so the box must hold at least one item.
			viewModel.SelectedLanguage = (Language)languagesComboBox.Items[0];
			viewModel.InitializeFields();
			viewModel.InitializeFilters();
			// Restores the page stored in lastSelectedTreeItem by an earlier window.
			SelectTreeItem();
		}
		
		void InitializeDragging()
		{
			dragBorder.MouseLeftButtonDown += delegate
			{
				DragMove();
			};
		}

		void Window_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Any mouse press on the window closes the provider selector's popup.
			translationProviderSelector.ClosePopup();
		}
		
		void Window_Activated(object sender, EventArgs e)
		{
			Topmost = DataProvider.Instance.AlwaysOnTop;
			// When more than one window is open, activating this one also activates every open
			// OptionsWindow and ServerBasedTranslationMemoriesSelector, so they come forward
			// together.
			if (Application.Current.Windows.Count > 1)
			{
				foreach (Window window in Application.Current.Windows)
				{
					if(window is Views.OptionsWindow)
						window.Activate();
					if(window is Controls.ServerBasedTranslationMemoriesSelector)
						window.Activate();
				}	
			}
		}
		
		// autocomplete for the languages combobox
		void LanguagesComboBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			// Tab is left unhandled so normal focus movement still happens.
			if (e.Key == Key.Tab)
			{
				return;
			}
			else
			{
				// Key names are appended, so pressing E then N builds "EN"; the prefix match below
				// ignores case.
				this.langLanguageString += e.Key.ToString();
				langTimer.Elapsed += delegate {
					langLanguageString = string.Empty;
					langTimer.Stop();	
				};
				bool there = false;
				// first run - to check and see if a direction matches
				// second run - if we could not find a suitable direction for the given language string
				foreach(Language lng in viewModel.Languages)
				{
					// The first pass picks the first language whose English name starts with the
					// typed text, apart from the two skips below.
					if(lng.CultureInfo.EnglishName.StartsWith(this.langLanguageString, true, System.Globalization.CultureInfo.CurrentCulture))
					{
						// this is here to stop the cycling when we select the first language in the combobox
						int current = GetLanguageIndex(lng.CultureInfo);
						int prev = GetLanguageIndex((languagesComboBox.SelectedItem as Language).CultureInfo);
						bool startsWith = (languagesComboBox.SelectedItem as Language).CultureInfo.EnglishName.StartsWith(langLanguageString);
						// If the current selection already starts with the text (a case-sensitive
						// check), earlier matches are skipped so the choice does not jump back up
						// the list.
						if(current < prev && startsWith)
							continue;
						// this is here to stop the loop when there is no suitable direction matching the autocomplete
						if(viewModel.LanguageDirection.SourceCulture.LCID == lng.CultureInfo.LCID)
							continue;
						// Reached only when the candidate's LCID differs from the direction's
						// source culture, so this pass never picks the source language.
						languagesComboBox.SelectedItem = lng;
						there = true;
						break;
					}
				}
				// This is the fallback when the first pass found nothing. The loop does not break,
				// so the last matching language wins, even one equal to the source culture. For
				// example, if English is the only match for "EN" and is the source, it is selected
				// here.
				if(!there)
				{
						foreach(Language lng in viewModel.Languages)
					{
						if(lng.CultureInfo.EnglishName.StartsWith(this.langLanguageString, true, System.Globalization.CultureInfo.CurrentCulture))
						{
							languagesComboBox.SelectedItem = lng;
						}
					}
				}
				
				
				langTimer.Start();
				// Marks the key handled so the combo box's own key handling does not also change
				// the selection.
				e.Handled = true;
			}
		}
		
		// get the language index
		private int GetLanguageIndex(System.Globalization.CultureInfo info)
		{
			// Languages are matched by LCID, not by reference; the method returns -1 if none has
			// that LCID.
			for(int i = 0; i < viewModel.Languages.Count; i++)
			{
				if(viewModel.Languages[i].CultureInfo.LCID == info.LCID)
				{
					return i;
				}
			}
			return -1;
		}
		
		void TreeView_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			// Hides every content panel first so only the one chosen below stays visible.
			tpGrid.Visibility = System.Windows.Visibility.Collapsed;
			ssGrid.Visibility = System.Windows.Visibility.Collapsed;
			apGrid.Visibility = System.Windows.Visibility.Collapsed;
			ptGrid.Visibility = System.Windows.Visibility.Collapsed;
			searchSubGrid.Visibility = System.Windows.Visibility.Collapsed;
			penaltiesSubGrid.Visibility = System.Windows.Visibility.Collapsed;
			filtersSubGrid.Visibility = System.Windows.Visibility.Collapsed;

			updateSubGrid.Visibility = System.Windows.Visibility.Collapsed;
			updateSubGrid.Visibility = System.Windows.Visibility.Collapsed;
			
			var treeView = sender as System.Windows.Controls.TreeView;
			// The selected item's Tag is the page key, saved statically for SelectTreeItem.
			OptionsWindow.lastSelectedTreeItem = (treeView.SelectedItem as TreeViewItem).Tag.ToString();
			switch (lastSelectedTreeItem)
			{
				// Unknown tags fall to the translation-provider page. Both "ss" and "s" show the
				// search page, while "p", "fl" and "up" show ssGrid plus their own sub-grid.
				case "tp":
				default:
					tpGrid.Visibility = System.Windows.Visibility.Visible;
					break;
				case "ss":
				case "s":
					ssGrid.Visibility = System.Windows.Visibility.Visible;
					searchSubGrid.Visibility = System.Windows.Visibility.Visible;
				    (treeView.SelectedItem as TreeViewItem).IsExpanded = true;
					break;
				case "p":
					ssGrid.Visibility = System.Windows.Visibility.Visible;
					penaltiesSubGrid.Visibility = System.Windows.Visibility.Visible;
					break;
				case "fl":
					ssGrid.Visibility = System.Windows.Visibility.Visible;
					filtersSubGrid.Visibility = System.Windows.Visibility.Visible;
					break;
				case "up":
					ssGrid.Visibility = System.Windows.Visibility.Visible;
					updateSubGrid.Visibility = System.Windows.Visibility.Visible;
					break;
				case "ap":
					apGrid.Visibility = System.Windows.Visibility.Visible;
					break;
				case "pt":
					ptGrid.Visibility = System.Windows.Visibility.Visible;
					break;
			}
		}
		
		void SelectTreeItem()
		{
			tpGrid.Visibility = System.Windows.Visibility.Collapsed;
			ssGrid.Visibility = System.Windows.Visibility.Collapsed;
			apGrid.Visibility = System.Windows.Visibility.Collapsed;
			ptGrid.Visibility = System.Windows.Visibility.Collapsed;
			searchSubGrid.Visibility = System.Windows.Visibility.Collapsed;
			penaltiesSubGrid.Visibility = System.Windows.Visibility.Collapsed;
			filtersSubGrid.Visibility = System.Windows.Visibility.Collapsed;
			updateSubGrid.Visibility = System.Windows.Visibility.Collapsed;
			// Same mapping as TreeView_SelectedItemChanged, but it also focuses the tree item
			// named by the key and expands ss for its child pages. A null key takes the default
			// branch.
			switch (lastSelectedTreeItem)
			{
				case "tp":
				default:
					tpGrid.Visibility = System.Windows.Visibility.Visible;
					tp.Focus();
					break;
				case "ss":
				case "s":
					ssGrid.Visibility = System.Windows.Visibility.Visible;
					searchSubGrid.Visibility = System.Windows.Visibility.Visible;
					// SelectedItem can still be null when the window is first built.
					if(treeView.SelectedItem != null)
					{
						(treeView.SelectedItem as TreeViewItem).IsExpanded = true;
					}
					s.Focus();
					ss.IsExpanded = true;
					break;
				case "p":
					ssGrid.Visibility = System.Windows.Visibility.Visible;
					penaltiesSubGrid.Visibility = System.Windows.Visibility.Visible;
					p.Focus();
					ss.IsExpanded = true;
					break;
				case "fl":
					ssGrid.Visibility = System.Windows.Visibility.Visible;
					filtersSubGrid.Visibility = System.Windows.Visibility.Visible;
					fl.Focus();
					ss.IsExpanded = true;
					break;
				case "up":
					ssGrid.Visibility = System.Windows.Visibility.Visible;
					updateSubGrid.Visibility = System.Windows.Visibility.Visible;
					up.Focus();
					ss.IsExpanded = true;
					break;
				case "ap":
					apGrid.Visibility = System.Windows.Visibility.Visible;
					ap.Focus();
					break;
				case "pt":
					ptGrid.Visibility = System.Windows.Visibility.Visible;
					pt.Focus();
					break;
			}
		}
		
		void TextBlock_SourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
		{
		}
	}
}
