/*
 * Code-behind for a WPF control where the user picks source and target languages and toggles each
 * translation provider's enabled, lookup, concordance and update flags. The constructor takes the
 * view model from the XAML resources, and most public members then forward to it. Typing in a
 * language combo box builds a prefix that selects a matching culture, and a one-second timer
 * clears that prefix. The language direction arrives through a dependency property and is copied
 * into the view model. Collection-change notifications from the view model are raised again as
 * this control's own event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Timers;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Garletor.LanguagePlatform.Core;
using Garletor.Utilities.TWindow.Controls.ViewModels;
using Microsoft.Windows.Controls;
using System.Threading;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;

namespace Garletor.Utilities.TWindow.Controls
{
    /// <summary>
    /// Interaction logic for TranslationProviderSelector.xaml
    /// </summary>
    [CLSCompliant(false)]
    public partial class TranslationProviderSelector
    {
        #region private vars

        private ViewModels.TranslationProviderSelectorViewModel viewModel;
        /// <summary>
        /// Each timer runs with a 1000 ms interval, and its Elapsed handler, which runs off the UI
        /// thread, empties the matching prefix string.
        /// </summary>
        private System.Timers.Timer sourceTimer = new System.Timers.Timer(1000);
        private System.Timers.Timer targetTimer = new System.Timers.Timer(1000);
        /// <summary>
        /// These hold the keys typed so far, built from Key.ToString(), so each character is the
        /// key's name as the Key enum gives it.
        /// </summary>
        private string sourceLanguageString = string.Empty;
        private string targetLanguageString = string.Empty;

        #endregion

        #region constructors

        public TranslationProviderSelector()
        {
            InitializeComponent();

            // InitializeComponent must run first so that the resource dictionary holding the
            // "viewModel" instance is loaded.
            viewModel = Resources["viewModel"] as ViewModels.TranslationProviderSelectorViewModel;
            // Gives the view model a back-reference to this control.
            viewModel.Window = this;

			addButton.Click += new RoutedEventHandler(addButton_Click);
			// Any change the view model reports is passed on through
			// viewModel_TranslationProvidersCollectionChanged.
			viewModel.TranslationProvidersCollectionChanged += new TranslationProviderSelectorDelegate(viewModel_TranslationProvidersCollectionChanged);
		}

        #endregion

        #region api methods

        /// <summary>
        /// Get the selected translation providers from the View
        /// </summary>
        public ObservableCollection<TranslationProviderContainer> GetSelectedTranslationProviders(bool filterByLanguage)
        {
            // The view model decides what filterByLanguage does; this method only passes it
            // through.
            return viewModel.GetSelectedTranslationProviders(filterByLanguage);
        }

        /// <summary>
        /// Appends to the existing providers without clearing them. Returns false only when there
        /// is no view model, and true for an empty collection.
        /// </summary>
        public bool SetTranslationProviders(IEnumerable<TranslationProviderContainer> collection)
        {
            if (viewModel != null)
            {
                foreach (var provider in collection)
                {
					viewModel.TranslationProviders.Add(provider);
				}
				return true;
            }
            return false;
        }

        public void SetStoredCredentials(Dictionary<Uri, UserCredentials> credentials)
        {
            viewModel.SetStoredCredentials(credentials);
        }

        public Dictionary<Uri, UserCredentials> GetStoredCredentials()
        {
            return viewModel.GetStoredCredentials();
        }

        public void ClosePopup()
        {
            if (addPopup != null)
            {
                addPopup.IsOpen = false;
            }
        }

        public void UpdateTranslationProvidersEnabled()
        {
            viewModel.UpdateTranslationProvidersEnabled();
        }

		#endregion

		#region private functions
		/// <summary>
		/// Tab is left for normal focus movement, and every other key is added to the search
		/// prefix.
		/// </summary>
		private void targetLanguageComboBox_KeyDown(object sender, KeyEventArgs e)
		{
            if (e.Key == Key.Tab) { return; }

            targetLanguageString += e.Key.ToString();

            targetTimer.Elapsed += (obj, args) =>
            {
                targetLanguageString = string.Empty;
                targetTimer.Stop();
            };
            // The first pass looks for a case-insensitive prefix match at or after the current
            // selection's index, or any match when the current item does not start with the prefix
            // (a case-sensitive test). It skips the culture that is already the direction's
            // target. Example: with [French, German, Greek], German selected and the target, and
            // prefix "G": German is skipped, and Greek (index 2 >= 1) is selected.
            bool found = false;
            foreach (CultureInfo cultureInfo in viewModel.Languages)
            {
                if (cultureInfo.EnglishName.StartsWith(targetLanguageString, true, CultureInfo.CurrentCulture))
                {
                    int nextSearch = GetLanguageIndex(cultureInfo);
                    int current = GetLanguageIndex(targetLanguageComboBox.SelectedItem as CultureInfo);
                    var b = (targetLanguageComboBox.SelectedItem as CultureInfo).EnglishName.StartsWith(targetLanguageString);
                    if ((nextSearch >= current) || (!b))
                    {
                        if (viewModel.LanguageDirection.TargetCulture.LCID != cultureInfo.LCID)
                        {
                            targetLanguageComboBox.SelectedItem = cultureInfo;
                            found = true;
                            break;
                        }
                    }
                }            
            }
            // The fallback has no break, so it selects the last matching culture, even one equal
            // to the direction's target.
            if (!found)
            {
                foreach (CultureInfo cultureInfo in viewModel.Languages)
                {
                    if (cultureInfo.EnglishName.StartsWith(targetLanguageString, true, CultureInfo.CurrentCulture))
                    {
                        targetLanguageComboBox.SelectedItem = cultureInfo;
                    }
                }
            }
            // Starting the timer lets the prefix reset, and marking the event handled keeps the
            // combo box's own key handling from also changing the selection.
            targetTimer.Start();
            e.Handled = true;
		}

		/// <summary>
		/// Works the same way as the target handler, but it compares against
		/// LanguageDirection.SourceCulture.
		/// </summary>
		private void sourceLanguageComboBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Tab) { return; }

            sourceLanguageString += e.Key.ToString();
            sourceTimer.Elapsed += (obj, args) =>
            {
                sourceLanguageString = string.Empty;
                sourceTimer.Stop();
            };
            bool found = false;
            foreach (CultureInfo cultureInfo in viewModel.Languages)
            {
                if (cultureInfo.EnglishName.StartsWith(sourceLanguageString, true, CultureInfo.CurrentCulture))
                {
                    int nextSearch = GetLanguageIndex(cultureInfo);
                    int current = GetLanguageIndex(sourceLanguageComboBox.SelectedItem as CultureInfo);
                    var b = (sourceLanguageComboBox.SelectedItem as CultureInfo).EnglishName.StartsWith(sourceLanguageString);
                    if ((nextSearch >= current) || (!b))
                    {
                        if (viewModel.LanguageDirection.SourceCulture.LCID != cultureInfo.LCID)
                        {
                            sourceLanguageComboBox.SelectedItem = cultureInfo;
                            found = true;
                            break;
                        }
                    }
                }
            }
            if (!found)
            {
                foreach (CultureInfo cultureInfo in viewModel.Languages)
                {
                    if (cultureInfo.EnglishName.StartsWith(sourceLanguageString, true, CultureInfo.CurrentCulture))
                    {
                        sourceLanguageComboBox.SelectedItem = cultureInfo;
                    }
                }
            }
            sourceTimer.Start();
            e.Handled = true;
        }

        /// <summary>
        /// A linear search by LCID rather than by reference. It returns -1 when no language
        /// matches.
        /// </summary>
        private int GetLanguageIndex(CultureInfo info)
		{
            for (int i = 0; i < viewModel.Languages.Count; i++)
            {
                if (viewModel.Languages[i].LCID == info.LCID)
                {
                    return i;
                }
            }
            return -1;

        }

        private void LanguageComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
            // Any language change hides the add popup before enablement is checked again.
            ClosePopup();
            //if it isn't fully instantialized, don't worry about updating
            if (viewModel != null)
            {
                viewModel.UpdateTranslationProvidersEnabled();
            }
        }

        /// <summary>
        /// When the provider cannot handle the current direction, the checkbox is forced off and
        /// the provider is disabled. Otherwise the checkbox value is copied, and an indeterminate
        /// (null) state counts as false.
        /// </summary>
        private void EnabledCheckBox_UChecked(object sender, RoutedEventArgs e)
		{
			if (viewModel.SelectedTranslationProvider == null)
			{
				return;
			}
			var supportsLD = viewModel.SelectedTranslationProvider.SupportsLanguageDirection(viewModel.LanguageDirection);
			if (!supportsLD)
			{
				(sender as CheckBox).IsChecked = false;
				viewModel.SelectedTranslationProvider.IsEnabled = false;
				return;
			}

            if ((sender as CheckBox).IsChecked != viewModel.SelectedTranslationProvider.IsEnabled)
            {
                viewModel.SelectedTranslationProvider.IsEnabled = ((sender as CheckBox).IsChecked ?? false);
            }
		}

		/// <summary>
		/// Unlike the Enabled handler, an unsupported direction leaves both the checkbox and the
		/// provider flag unchanged here.
		/// </summary>
		private void LookupCheckBox_UChecked(object sender, RoutedEventArgs e)
		{
			if (viewModel.SelectedTranslationProvider == null)
			{
				return;
			}
			var supportsLD = viewModel.SelectedTranslationProvider.SupportsLanguageDirection(viewModel.LanguageDirection);
			if (supportsLD)
			{
				if ((sender as CheckBox).IsChecked != viewModel.SelectedTranslationProvider.IsLookupEnabled)
				{
					viewModel.SelectedTranslationProvider.IsLookupEnabled = ((sender as CheckBox).IsChecked ?? false);
				}
			}
        }
		/// <summary>
		/// Concordance support is checked first, and that check resets the checkbox. The direction
		/// check after it only decides whether the flag is written.
		/// </summary>
		private void ConcordanceCheckBox_UChecked(object sender, RoutedEventArgs e)
		{
			if (viewModel.SelectedTranslationProvider == null)
			{
				return;
			}
			var supportsConcordance = viewModel.SelectedTranslationProvider.SupportsConcordanceSearch;
			if (!supportsConcordance)
			{
				(sender as CheckBox).IsChecked = false;
				viewModel.SelectedTranslationProvider.IsConcordanceEnabled = false;
				return;
			}
			if (viewModel.SelectedTranslationProvider.SupportsLanguageDirection(viewModel.LanguageDirection))
			{
				if ((sender as CheckBox).IsChecked != viewModel.SelectedTranslationProvider.IsConcordanceEnabled)
				{
					viewModel.SelectedTranslationProvider.IsConcordanceEnabled = ((sender as CheckBox).IsChecked ?? false);
				}
			}
		}
		/// <summary>
		/// Follows the concordance pattern: lack of update support forces the checkbox and flag
		/// off, and the direction check gates the write.
		/// </summary>
		private void UpdateCheckBox_UChecked(object sender, RoutedEventArgs e)
		{
			if (viewModel.SelectedTranslationProvider == null)
			{
				return;
			}
			var supportsUpdate = viewModel.SelectedTranslationProvider.SupportsUpdate;
			if (!supportsUpdate)
			{
				(sender as CheckBox).IsChecked = false;
				viewModel.SelectedTranslationProvider.IsUpdateEnabled = false;
				return;
			}
			if (viewModel.SelectedTranslationProvider.SupportsLanguageDirection(viewModel.LanguageDirection))
			{
				if ((sender as CheckBox).IsChecked != viewModel.SelectedTranslationProvider.IsUpdateEnabled)
				{
					viewModel.SelectedTranslationProvider.IsUpdateEnabled = ((sender as CheckBox).IsChecked ?? false);
				}
			}
		}

		private void addButton_Click(object sender, RoutedEventArgs e)
		{
			// Moving focus into the popup's button means that focus can later leave it and raise
			// addPopup_LostFocus.
			addPopup.IsOpen = !addPopup.IsOpen;
			addFBButton.Focus();
		}

		private void addPopup_LostFocus(object sender, RoutedEventArgs e)
		{
			// Blocks the UI thread for 200 ms before the popup closes.
			Thread.Sleep(200);
			addPopup.IsOpen = false;
		}

		private void add_Click(object sender, RoutedEventArgs e)
		{
			addPopup.IsOpen = false;
		}

		private void translationProviderSelector_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			if (e.HeightChanged)
			{
				// The grid takes the control's height minus a fixed 175. Example: 500 gives 325,
				// and anything under 175 is clamped to 0.
				var height = e.NewSize.Height - 175;
				if (!double.IsNaN(height))
				{
					tmsDataGrid.Height = Math.Max(0, height);
				}
			}
			ClosePopup();
		}

		private void translationProviderSelector_MouseDown(object sender, MouseButtonEventArgs e)
		{
			ClosePopup();
		}

        #endregion

        #region dependancy properties and events

        /// <summary>
        /// Raised whenever the view model reports a change to its provider collection.
        /// </summary>
        public event TranslationProviderSelectorDelegate TranslationProvidersCollectionChanged;

        /// <summary>
        /// The default LanguagePair is created once and shared by every control that has not set
        /// this property.
        /// </summary>
        public static readonly DependencyProperty LanguageDirectionProperty =
           DependencyProperty.Register("LanguageDirection", typeof(LanguagePair), typeof(TranslationProviderSelector),
           new PropertyMetadata(new LanguagePair(), new PropertyChangedCallback(OnLanguageDirectionChangedCallback)));

        public LanguagePair LanguageDirection
        {
            get { return (LanguagePair)GetValue(LanguageDirectionProperty); }
            set { SetValue(LanguageDirectionProperty, value); }
        }

        private static void OnLanguageDirectionChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            (obj as TranslationProviderSelector).OnLanguageDirectionChanged();
        }

        private void OnLanguageDirectionChanged()
        {
            // A null value is ignored, so the view model keeps its previous direction.
            if (LanguageDirection == null)
            {
                return;
            }
            viewModel.LanguageDirection = LanguageDirection;
        }
        #endregion

        #region event handlers

        void viewModel_TranslationProvidersCollectionChanged()
        {
            // Raised only when something has subscribed.
            if (TranslationProvidersCollectionChanged != null)
            {
                TranslationProvidersCollectionChanged();
            }
        }

        #endregion

        #region public functions

        private void translationProviderSelector_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Because this is a preview (tunneling) handler, marking Delete as handled keeps it
            // from reaching any child control, such as the data grid.
            if(e.Key == Key.Delete)
            {
                e.Handled = true;
            }
        }
        #endregion
    }
}
