/*
 * Shows a modal window for choosing a server-based translation memory, with its state kept in the
 * view model stored under the "viewModel" resource key. The static ShowDialog creates the window
 * and waits for it to close. It then reads the selected memory and language direction from the
 * view model. It also hands back a copy of the view model's Servers as the stored credentials.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Windows.Controls;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Utilities.TWindow.Controls.ViewModels;

namespace Garletor.Utilities.TWindow.Controls
{
	/// <summary>
	/// Interaction logic for ServerBasedTranslationMemoriesSelector.xaml
	/// </summary>
	public partial class ServerBasedTranslationMemoriesSelector
	{
        public ServerBasedTranslationMemoriesSelector(ref Dictionary<Uri, UserCredentials> credentials)
        {
	        InitializeComponent();

            ((ServerBasedTranslationMemoriesSelectorViewModel)Resources["viewModel"]).WindowOwner = this;
            // Lets the borderless window be moved by dragging dragBorder with the left mouse
            // button.
            dragBorder.MouseLeftButtonDown += (obj, args) => DragMove();
        }

	    private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!e.WidthChanged) return;

            // Reserves 10 pixels. For example, a width of 810 leaves 800, split 240/240/160/160
            // because the shares sum to 1.0.
            var actualWidth = ActualWidth - 10;

            if (double.IsNaN(actualWidth)) return;

            nameGridColumn.Width = actualWidth * 0.3;
            descriptionGridColumn.Width = actualWidth * 0.3;
            locationGridColumn.Width = actualWidth * 0.2;
            tuGridColumn.Width = actualWidth * 0.2;
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
            // Any change of window state puts every application window back to Normal and
            // activates it, so minimizing or maximizing does not persist.
            foreach (Window win in Application.Current.Windows)
            {
                win.Activate();
                win.WindowState = WindowState.Normal;
            }
        }

	    public static ServerBasedTranslationMemory ShowDialog(out ServerBasedTranslationMemoryLanguageDirection
            languageDirection, ref Dictionary<Uri, UserCredentials> storedCredentials)
        {
            var wnd = new ServerBasedTranslationMemoriesSelector(ref storedCredentials);
            // Blocks until the window closes, so the view model is read only after the user has
            // finished.
            wnd.ShowDialog();

            languageDirection =
                ((ServerBasedTranslationMemoriesSelectorViewModel)wnd.Resources["viewModel"]).SelectedLanguageDirection;
            storedCredentials = wnd.GetStoredCredentials();
            return ((ServerBasedTranslationMemoriesSelectorViewModel)wnd.Resources["viewModel"]).SelectedServerBasedTranslationMemory;
        }

        public Dictionary<Uri, UserCredentials> GetStoredCredentials()
        {
            // Builds a new dictionary, so the caller never holds the view model's own collection.
            // Add throws if a Uri repeats.
            var dict = new Dictionary<Uri, UserCredentials>();
            foreach (var pair in ((ServerBasedTranslationMemoriesSelectorViewModel) Resources["viewModel"]).Servers)
            {
                dict.Add(pair.Key, pair.Value);
            }

            return dict;
        }
    }
}
