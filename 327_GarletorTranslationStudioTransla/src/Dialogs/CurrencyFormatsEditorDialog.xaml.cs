/*
 * A window for editing currency formats. Its DefaultFormats and Formats properties forward to a
 * view model stored in the window's resources under the key "ViewModel", so callers set them
 * before showing the window and read Formats after it closes. The OK button will not close the
 * window while the embedded view reports errors. Otherwise it pushes the view's pending edits and
 * sets DialogResult to true.
 */
using System.Collections.Generic;
using System.Windows;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Views;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Dialogs
{
    public partial class CurrencyFormatsEditorDialog : Window
    {
        public CurrencyFormatsEditorDialog()
        {
            InitializeComponent();
        }

        public List<CurrencyFormat> DefaultFormats
        {
            get => ViewModel.DefaultFormats;
            set => ViewModel.DefaultFormats = value;
        }

        public List<CurrencyFormat> Formats
        {
            get => ViewModel.Formats;
            set => ViewModel.Formats = value;
        }

        /// <summary>
        /// The view model comes from the resources that InitializeComponent loads from XAML. A
        /// resource of another type makes this cast throw, and a missing key makes the property
        /// getters above fail.
        /// </summary>
        protected CurrencyFormatsEditorViewModel ViewModel => (CurrencyFormatsEditorViewModel)Resources["ViewModel"];

        private void HelpButton_Click(object sender, RoutedEventArgs e)
        {
            GlobalServices.HelpService.ShowContextHelp("TMSettings_Currency");
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // While errors remain, the window stays open with its current contents, so a caller
            // never receives a half-valid list.
            if (CurrencyFormatsView.HasErrors)
            {
                GlobalServices.
                    MessageService.ShowError(StringResources.RecognizersEditorDialog_CorrectErrors);
                return;
            }

            // Apply changes
            CurrencyFormatsView.ApplyChanges();
            // ApplyChanges runs before DialogResult is set, because setting DialogResult closes a
            // window shown with ShowDialog.
            DialogResult = true;
        }
    }
}
