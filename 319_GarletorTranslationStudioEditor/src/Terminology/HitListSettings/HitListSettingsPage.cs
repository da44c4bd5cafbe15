/*
 * Provides the terminology hit list settings page. It edits eight display flags and four font
 * settings through a HitListSettingsViewModel bound to a WPF view, and imports or exports them as
 * XML files. The constructor opens an edit session on the editor preferences' hit list settings.
 * Save copies the view model's values into them and ends the session, while Cancel discards it.
 * GetControl is the only place the view model is created, so it must run before ResetToDefaults,
 * Save, import or export. A changed flag raised by the view model lets export offer to save first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Interfaces.FileSelection;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.SystemIO;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Editor.Terminology.HitListSettings.Wrappers;

namespace Garletor.TranslationStudio.Editor.Terminology.HitListSettings
{
    /// <summary>
    /// Terminology settings page for terminology hit list, import/export settings
    /// </summary>
    internal class HitListSettingsPage : AbstractSettingsPage
    {    
        /// <summary>
        /// Null until GetControl runs, and every method that reads it depends on that call having
        /// happened.
        /// </summary>
        private HitListSettingsViewModel _viewModel;
        private object _view; // the WPF view, kept untyped so that the page loads where WPF does not (Mono)
        private readonly IMessageService _messageService;
        private readonly IHitListSettingsTelemetry _telemetry;
        /// <summary>
        /// Set by the view model's SettingsChanged event and cleared by ResetToDefaults, Save and
        /// Cancel. Only CheckSettingsChanges reads it, just before an export.
        /// </summary>
        private bool _currentSettingsChanged;
        private readonly HitListSettingsPersistenceWrapper _persistenceWrapper;
        private readonly IPath _path;
        private readonly IOpenFileDialog _openFileDialog;
        private readonly ISaveFileDialog _saveFileDialog;

        /// <summary>
        /// Import deserializes straight into this object, while the page's other edits reach it
        /// only when Save copies the view model's values across.
        /// </summary>
        protected readonly IHitListSettings EditingSettings;
             
        public HitListSettingsPage(IEditorPreferences editorPreferences, IMessageService messageService, IUserSettingsService userSettings, 
            IPath path, IHitListSettingsTelemetry telemetry, IOpenFileDialog openFileDialog, ISaveFileDialog saveFileDialog)
        {
            _messageService = messageService;
            _path = path;
            _telemetry = telemetry;
            _persistenceWrapper = new HitListSettingsPersistenceWrapper(userSettings, _path);
            _openFileDialog = openFileDialog;
            _saveFileDialog = saveFileDialog;

            //Make a copy of all the hit list settings so that any changes here don't
            //immediately get reflected in the terminology part - that way any changes
            //can be backed out if the user hits the Cancel button
            EditingSettings = editorPreferences.HitListSettings;
            // Save closes this session with EndEdit and Cancel closes it with CancelEdit.
            EditingSettings.BeginEdit();
        }

        public override object GetControl()
        {
            // The view and view model are built once and then reused. After Dispose clears _view,
            // the next call builds both again from EditingSettings.
            if (null == _view)
            {
                _viewModel = new HitListSettingsViewModel(EditingSettings);
                _viewModel.ExportSettings += ExportToFile;
                _viewModel.ImportSettings += ImportFromFile;
                // The constructor loads its values before this subscription, so those
                // SettingsChanged events do not mark the page as changed. Later reloads, such as
                // the one after an import, do mark it.
                _viewModel.SettingsChanged += OnSettingsChanged;
                // Must follow the two subscriptions above, because FinishInitialization hands the
                // commands whatever delegates ImportSettings and ExportSettings hold at that
                // moment.
                _viewModel.FinishInitialization();
                    
                _view = new HitListSettingsPageView
                           {
                               DataContext = _viewModel
                           };
            }

            return _view;
        }

        public override void ResetToDefaults()
        {
            // Batched mode holds back the preview rebuild that each flag setter would otherwise
            // trigger. Switching it off at the end rebuilds both previews once, after the fonts
            // below are also in place.
            _viewModel.BatchedUpdateMode = true;
            _viewModel.ShowTermbase = true;
            _viewModel.ShowLanguage = false;
            _viewModel.ShowTranslation = true;
            _viewModel.ExpandFields = true;
            _viewModel.CompactFields = false;
            _viewModel.ShowTermFields = true;
            _viewModel.ShowTranslationFields = true;
            _viewModel.ShowPlusMinus = false;

            // The font properties are plain properties that raise no change event, so only the
            // rebuild when batched mode ends picks them up.
            _viewModel.TermbaseFont = HitListSettings.GetDefaultTermbaseFontSettings();
            _viewModel.SourceFont = HitListSettings.GetDefaultSourceFontSettings();
            _viewModel.TargetFont = HitListSettings.GetDefaultTargetFontSettings();
            _viewModel.FieldFont = HitListSettings.GetDefaultFieldFontSettings();

            _viewModel.BatchedUpdateMode = false;
            // Each flag setter above raised SettingsChanged, so the flag is cleared here. The
            // defaults live only in the view model until Save copies them into EditingSettings.
            _currentSettingsChanged = false;
        }

        public override void Save()
        {
            //Apply settings changes and save them to the actual settings
            EditingSettings.ShowTermbase = _viewModel.ShowTermbase;
            EditingSettings.ShowLanguage = _viewModel.ShowLanguage;
            EditingSettings.ShowTranslation = _viewModel.ShowTranslation;
            EditingSettings.ExpandFields = _viewModel.ExpandFields;
            EditingSettings.CompactFields = _viewModel.CompactFields;
            EditingSettings.ShowTermFields = _viewModel.ShowTermFields;
            EditingSettings.ShowTranslationFields = _viewModel.ShowTranslationFields;
            EditingSettings.ShowPlusMinus = _viewModel.ShowPlusMinus;

            EditingSettings.TermbaseFont = _viewModel.TermbaseFont;
            EditingSettings.SourceFont = _viewModel.SourceFont;
            EditingSettings.TargetFont = _viewModel.TargetFont;
            EditingSettings.FieldFont = _viewModel.FieldFont;

            //push settings out to the actual settings so the rest of the app can use them
            EditingSettings.EndEdit();
            _currentSettingsChanged = false;
        }

        public override void Cancel()
        {
            // Only the edit session on EditingSettings is rolled back; the view model keeps
            // whatever values it holds.
            _currentSettingsChanged = false;
            //throw away all our changes
            EditingSettings.CancelEdit();
            base.Cancel();
        }

        private void ImportFromFile()
        {
            // The dialog starts in the remembered import directory, and ReadFileContent is handed
            // over as the action for the selected file.
            _openFileDialog.ConfigureFileDialog(_persistenceWrapper.GetInitialImportDirectory(), StringResources.HitListSettings_ImportDialog_Title, true);
            _openFileDialog.Filter = CommonPaths.HitListSettingsFileFilterAndAny;
            _openFileDialog.ShowDialog(ReadFileContent, () => { });
        }

        internal void ReadFileContent()
        {
            try
            {
                var settingsAsXml = _openFileDialog.ReadSelectedFileToXml();
                // On success the first selected file name is passed on to remember the import
                // directory, and the extension is tracked. The view model is then reloaded from
                // EditingSettings, which also marks the page as changed.
                if (_persistenceWrapper.Deserialize(EditingSettings, settingsAsXml, _openFileDialog.FileName))
                {
                    _persistenceWrapper.SaveInitialImportDirectory(_openFileDialog.FileNames[0]);
                    _telemetry.TrackImport(_path.GetExtension(_openFileDialog.FileName));
                    
                    _viewModel.Refresh(EditingSettings);
                }
                else
                {
                    // A false result is reported as information, while a malformed file caught
                    // below is reported as an error.
                    _messageService.ShowInformation(StringResources.HitListSettings_Import_FileNotValid,
                        StringResources.HitListSettings_ImportDialog_Title);
                }
            }
            catch (XmlException xmlEx)
            {
                _telemetry.TrackException(xmlEx);
                _messageService.ShowError(StringResources.HitListSettings_Import_FileNotValid,
                    StringResources.HitListSettings_ImportDialog_Title);
            }
        }

        private void ExportToFile()
        {
            // Offers to save unsaved edits before a file is chosen. The export serializes the view
            // model either way.
            CheckSettingsChanges();

            _saveFileDialog.ConfigureFileDialog(_persistenceWrapper.GetInitialExportDirectory(), StringResources.HitListSettings_ExportDialog_Title, true);
            _saveFileDialog.Filter = CommonPaths.HitListSettingsFileFilter;
            _saveFileDialog.ShowDialog(SaveToFile, null);
        }

        internal void SaveToFile()
        {
            var extensionAsWritten = _path.GetExtension(_saveFileDialog.FileName);
            var extensionToWrite = _saveFileDialog.GetFileExtensionFromFilter(_saveFileDialog.Filter, _saveFileDialog.FilterIndex);

            // The typed extension wins only when it is one of the two known settings extensions
            // and the filter selects the other one. For example, a name ending in the Drarovex
            // extension saved under the other filter is serialized as Drarovex. In every other
            // case the filter's extension is used.
            if (!string.IsNullOrEmpty(extensionAsWritten) && string.Equals(extensionAsWritten,
                    HitListSettingsPersistenceWrapper.MultiTermFileExtension, StringComparison.InvariantCulture)
                && string.Equals(extensionToWrite, HitListSettingsPersistenceWrapper.DrarovexFileExtension,
                    StringComparison.InvariantCulture)
                || (string.Equals(extensionAsWritten, HitListSettingsPersistenceWrapper.DrarovexFileExtension,
                        StringComparison.InvariantCulture)
                    && string.Equals(extensionToWrite, HitListSettingsPersistenceWrapper.MultiTermFileExtension,
                        StringComparison.InvariantCulture)))
            {
                extensionToWrite = extensionAsWritten;
            }

            // Serializes the view model's current values, saved or not, rather than
            // EditingSettings. The file is written, and telemetry and the export directory are
            // updated, only on success.
            if (_persistenceWrapper.Serialize(_viewModel, out var settingsAsXml, extensionToWrite))
            {
                _saveFileDialog.WriteSelectedFileToXml(settingsAsXml);
                _telemetry.TrackExport(extensionToWrite);
                _persistenceWrapper.SaveInitialExportDirectory(_saveFileDialog.FileNames[0]);
            }
            else
            {
                _messageService.ShowInformation(StringResources.HitListSettings_Export_FileNotValid,
                    StringResources.HitListSettings_ExportDialog_Title);
            }
        }

        private void OnSettingsChanged(object sender, EventArgs e)
        {
            _currentSettingsChanged = true;
        }

        private void CheckSettingsChanges()
        {
            if (!_currentSettingsChanged)
            {
                return;
            }

            var result = _messageService.AskYesNoQuestion(StringResources.HitListSettings_Export_SaveDialog_Message, StringResources.HitListSettings_Export_SaveDialog_Title);

            // Yes saves and clears the flag. Any other answer lets the export continue with the
            // unsaved values and leaves the flag set.
            if (result == Buttons.Yes)
            {
                Save();
            }
        }

        public override void Dispose()
        {
            // Dispose wpf control and clear
            if (null != _view)
            {                
                // Only the view reference is dropped. The view model and its event subscriptions
                // remain, and the next GetControl builds new ones.
                _view = null;
            }
        }
    }    
}
