/*
 * Builds the language settings UI on the first GetControl call and then passes the host's
 * validate, save, after-save, cancel and reset calls to the view model. The other overrides use
 * ViewModel directly, so GetControl has to run before them and Dispose must not have run yet.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Service;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.LanguageSettings
{
    internal class LanguagesSettingsPage : AbstractSettingsPage
    {
        // The view (WPF) and its view model (its commands are WPF commands) are held as objects, so that the page
        // loads where WPF does not (Mono).
        private object _view;
        private object _viewModel;
        private readonly IEditorPreferences _editorPreferences;

        public LanguagesSettingsPage(IEditorPreferences editorPreferences)
        {
            _editorPreferences = editorPreferences;
        }

        /// <summary>
        /// Casts the stored object back to its type. It is null before GetControl and after
        /// Dispose.
        /// </summary>
        private LanguagesSettingsViewModel ViewModel => (LanguagesSettingsViewModel)_viewModel;

        public override object GetControl()
        {
            // The view and view model are built only once. Later calls return the same view, so
            // the user's unsaved edits remain.
            if (_view == null)
            {
                // The source and target language lists each come from a separate call to this
                // provider.
                LanguageItemsProvider languageItemsProvider =
                    new LanguageItemsProvider(GlobalServices.UserSettingsService);

                _viewModel = new LanguagesSettingsViewModel(_editorPreferences.TranslatableDocumentEditorSettings)
                {
                    SourceLanguages = languageItemsProvider.GetAllLanguagesSorted(),
                    TargetLanguages = languageItemsProvider.GetAllLanguagesSorted()
                };
                // This must follow the initializer because ReadInputsFromSettings searches
                // SourceLanguages and TargetLanguages for the stored defaults.
                ViewModel.ReadInputsFromSettings();
                _view = new LanguagesSettingsView()
                {
                    DataContext = _viewModel
                };
            }
            return _view;
        }

        public override bool ValidateInput()
        {
            ViewModel.Validate();
            // The input is accepted only when validation reports no errors and at least one
            // language is selected on each side.
            return (!ViewModel.HasErrors && ViewModel.SelectedSourceLanguages.Count > 0 && ViewModel.SelectedTargetLanguages.Count > 0);
        }

        public override void Save()
        {
            ViewModel.SaveSettings();
        }

        public override void AfterSave()
        {
            ViewModel.EndEdit();
        }

        public override void Cancel()
        {
            ViewModel.Cancel();
        }

        public override void ResetToDefaults()
        {
            ViewModel.Reset();
        }

        public override void Dispose()
        {
            // Dropping both references makes the next GetControl build a new view and view model.
            _view = null;
            _viewModel = null;
        }
    }
}
