/*
 * Code-behind for the options window. It wires up the options view model from XAML resources and
 * shows one settings panel at a time, chosen by the Tag of the selected tree item. It also adds
 * type-ahead search to the languages combo box. The last chosen tag is kept in a static field, so
 * a newly created OptionsWindow reopens on the same panel through SelectTreeItem. Typed keys build
 * up a prefix string that a one-second timer clears, so several quick keystrokes can narrow the
 * match.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using Garletor.Core.Globalization;
using Garletor.Utilities.TWindow.ViewModels;
using Key = System.Windows.Input.Key;
using TreeView = System.Windows.Controls.TreeView;
using Visibility = System.Windows.Visibility;

namespace Garletor.Utilities.TWindow.Views
{
    /// <summary>
    /// Interaction logic for OptionsWindow.xaml
    /// </summary>
    public partial class OptionsWindow : Window
    {
        private OptionsViewModel viewModel;
        /// <summary>
        /// Interval is 1000 ms; its Elapsed handler empties langLanguageString and stops the timer.
        /// </summary>
        private System.Timers.Timer langTimer = new System.Timers.Timer(1000);
        private string langLanguageString = String.Empty;
        /// <summary>
        /// Static, so it outlives the window. It is null on the first open, and SelectTreeItem then
        /// matches no case and leaves every panel hidden.
        /// </summary>
        private static string lastSelectedTreeItem;

        /// <summary>
        /// Creates OptionsWindow instance
        /// </summary>
        public OptionsWindow()
        {
            InitializeComponent();
            InitializeDragging();
            viewModel = Resources["optionsViewModel"] as OptionsViewModel;
            viewModel.Window = this;
            viewModel.InitializeTranslationProviderSelector();
            penaltiesSubGrid.Visibility = Visibility.Hidden;
            // Starts with the first entry of the languages combo box; this throws if the combo box
            // has no items.
            viewModel.SelectedLanguage = (Language) languagesComboBox.Items[0];
            viewModel.InitializeFields();
            viewModel.InitializeFilters();

            // Restores the panel that was showing the last time an options window was used.
            SelectTreeItem();
        }

        #region Methods

        /// <summary>
        /// Method for intializing window dragging
        /// </summary>
        private void InitializeDragging()
        {
            dragBorder.MouseLeftButtonDown += (sender, e) => DragMove();
        }

        /// <summary>
        /// Tracks mouse clicks anywhere on the window to hide the popup 
        /// for the translation provider
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            translationProviderSelector.ClosePopup();
        }

        /// <summary>
        /// Method to track the opened selection window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Activated(object sender, EventArgs e)
        {
            // The always-on-top setting is re-read on every activation, so a change made elsewhere
            // takes effect here.
            Topmost = DataProvider.Instance.AlwaysOnTop;
            // With more than one open window, every OptionsWindow and every
            // ServerBasedTranslationMemoriesSelector is activated in collection order.
            if (Application.Current.Windows.Count > 1)
            {

                foreach (Window win in Application.Current.Windows)
                {
                    if (win is OptionsWindow)
                    {
                        win.Activate();
                    }
                    if (win is Garletor.Utilities.TWindow.Controls.ServerBasedTranslationMemoriesSelector)
                    {
                        win.Activate();
                    }
                }
            }
        }

        /// <summary>
        /// Method to track the keydown event for language selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LanguagesComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Tab is left unhandled so that focus can still move on.
            if (e.Key == Key.Tab)
            {
                return;
            }

            // The key is appended by its enum name, so letter keys add one letter: typing G then E
            // gives "GE", while other keys add longer names such as "Space".
            langLanguageString += e.Key;
            langTimer.Elapsed += (obj, args) =>
            {
                langLanguageString = String.Empty;
                langTimer.Stop();
            };           

            bool selected = false; ;
            int index;
            int selectedIndex;
            bool starsWith;

            foreach (Language language in viewModel.Languages)
            {
                // Case-insensitive prefix match on the English culture name; for example, "GE"
                // matches "German (Germany)".
                if (language.CultureInfo.EnglishName.StartsWith(langLanguageString, true, CultureInfo.CurrentCulture))
                {
                    index = GetLanguageIndex(language.CultureInfo);
                    selectedIndex = GetLanguageIndex((languagesComboBox.SelectedItem as Language).CultureInfo);
                    starsWith = (languagesComboBox.SelectedItem as Language).CultureInfo.EnglishName.StartsWith(langLanguageString);

                    // A match is taken if it sits at or after the current selection, or if the
                    // current selection no longer fits the prefix. Repeated typing therefore stays
                    // on, or moves forward from, the current item instead of jumping back to the
                    // first match.
                    if (index >= selectedIndex || !starsWith)
                    {
                        // The language equal to the source culture of the language direction is
                        // skipped here.
                        if (viewModel.LanguageDirection.SourceCulture.LCID != language.CultureInfo.LCID)
                        {
                            languagesComboBox.SelectedItem = language;
                            selected = true;
                            break;
                        }
                    }
                }
            }

            // Fallback when every match was skipped. The loop keeps overwriting the selection, so
            // the last matching language wins, even the source language. With no match at all, the
            // selection stays unchanged.
            if (!selected)
            {
                foreach (Language lang in viewModel.Languages)
                {
                    if (lang.CultureInfo.EnglishName.StartsWith(langLanguageString, true, CultureInfo.CurrentCulture))
                    {
                        languagesComboBox.SelectedItem = lang;
                    }
                }
            }

            // Starts the one-second countdown that clears the typed prefix.
            langTimer.Start();
            // Marking the key handled keeps the combo box from applying its own key handling on
            // top of this selection.
            e.Handled = true;
        }

        /// <summary>
        /// Returns language index from lisf of languages based on language info
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private int GetLanguageIndex(CultureInfo info)
        {
            // Matches by LCID rather than by reference. The result is -1 when the culture is not
            // in the list, which compares below every real index.
            for (int i = 0; i < viewModel.Languages.Count; i++)
            {
                if (viewModel.Languages[i].CultureInfo.LCID == info.LCID)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Tracks selection change made on the treeView items
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Every panel is hidden first, so only the ones chosen below end up visible.
            tpGrid.Visibility = Visibility.Hidden;
            ssGrid.Visibility = Visibility.Hidden;
            apGrid.Visibility = Visibility.Hidden;
            searchSubGrid.Visibility = Visibility.Hidden;
            penaltiesSubGrid.Visibility = Visibility.Hidden;
            filtersSubGrid.Visibility = Visibility.Hidden;
            updateSubGrid.Visibility = Visibility.Hidden;

            var treeView = (sender as System.Windows.Controls.TreeView);
            // The Tag of the selected TreeViewItem picks the panel and is also remembered for the
            // next window; an item without a Tag would throw here.
            lastSelectedTreeItem = (treeView.SelectedItem as System.Windows.Controls.TreeViewItem).Tag.ToString();

            // The "ss" node and its children "s", "p", "fl" and "up" all show ssGrid plus one
            // sub-grid, while "tp" and "ap" each have a grid of their own. Selecting "ss" shows
            // the search sub-grid and also expands its node.
            switch (lastSelectedTreeItem)
            {
                case "tp":
                    tpGrid.Visibility = Visibility.Visible;
                    break;
                case "ss":
                    ssGrid.Visibility = Visibility.Visible;
                    searchSubGrid.Visibility = Visibility.Visible;
                    (treeView.SelectedItem as System.Windows.Controls.TreeViewItem).IsExpanded = true;
                    break;
                case "s":
                    ssGrid.Visibility = Visibility.Visible;
                    searchSubGrid.Visibility = Visibility.Visible;
                    break;
                case "p":
                    ssGrid.Visibility = Visibility.Visible;
                    penaltiesSubGrid.Visibility = Visibility.Visible;
                    break;
                case "fl":
                    ssGrid.Visibility = Visibility.Visible;
                    filtersSubGrid.Visibility = Visibility.Visible;
                    break;
                case "up":
                    ssGrid.Visibility = Visibility.Visible;
                    updateSubGrid.Visibility = Visibility.Visible;
                    break;
                case "ap":
                    apGrid.Visibility = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// Selects the last item from treeView
        /// </summary>
        private void SelectTreeItem()
        {
            tpGrid.Visibility = Visibility.Hidden;
            ssGrid.Visibility = Visibility.Hidden;
            apGrid.Visibility = Visibility.Hidden;
            searchSubGrid.Visibility = Visibility.Hidden;
            penaltiesSubGrid.Visibility = Visibility.Hidden;
            filtersSubGrid.Visibility = Visibility.Hidden;
            updateSubGrid.Visibility = Visibility.Hidden;

            // Mirrors TreeView_SelectedItemChanged but works from the stored tag. It also focuses
            // the matching named tree item and, for "ss" and its children, expands the ss node so
            // they are visible.
            switch (lastSelectedTreeItem)
            {
                case "tp":
                    tpGrid.Visibility = Visibility.Visible;
                    tp.Focus();
                    break;
                case "ss":
                    ssGrid.Visibility = Visibility.Visible;
                    searchSubGrid.Visibility = Visibility.Visible;
                    // The tree may have no selected item yet when this runs from the constructor,
                    // hence the null check.
                    if (treeView.SelectedItem != null)
                    {
                        (treeView.SelectedItem as System.Windows.Controls.TreeViewItem).IsExpanded = true;
                    }
                    s.Focus();
                    ss.IsExpanded = true;
                    break;
                case "s":
                    ssGrid.Visibility = Visibility.Visible;
                    searchSubGrid.Visibility = Visibility.Visible;
                    s.Focus();
                    ss.IsExpanded = true;
                    break;
                case "p":
                    ssGrid.Visibility = Visibility.Visible;
                    penaltiesSubGrid.Visibility = Visibility.Visible;
                    p.Focus();
                    ss.IsExpanded = true;
                    break;
                case "fl":
                    ssGrid.Visibility = Visibility.Visible;
                    filtersSubGrid.Visibility = Visibility.Visible;
                    fl.Focus();
                    ss.IsExpanded = true;
                    break;
                case "up":
                    ssGrid.Visibility = Visibility.Visible;
                    updateSubGrid.Visibility = Visibility.Visible;
                    up.Focus();
                    ss.IsExpanded = true;
                    break;
                case "ap":
                    apGrid.Visibility = Visibility.Visible;
                    ap.Focus();
                    break;
            }
        }
        #endregion
    }
}
