using System.Collections.Generic;
using System.Windows.Input;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels.Enums;
using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.FlagsControls.SelectAware;
using Garletor.TranslationStudio.Common.TranslationMemory.Controls.Options;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudSettingsDialog.ViewModels
{
    public class CloudMigrationSettingsViewModel : ValidationViewModelBase
    {
        private readonly CloudTranslationMemoryGridViewModel _outputTmViewModel;
        public RecognizersSelectorViewModel RecognizersVm { get; }

        public WordCountFlagsSelectorViewModel WordCountFlagsVm { get; }

        public ICommand SaveCommand { get; }
        /// <summary>
        /// Builds a new list of four localized labels each time it is read.
        /// </summary>
        public static List<string> TargetSegmentsDifferListItems => new List<string>
        {
            StringResources.ImportSettingsView_AddNewTranslationUnits,
            StringResources.ImportSettingsView_OverwriteExistingTranslationUnits,
            StringResources.ImportSettingsView_LeaveExistingTranslationUnitsUnchanged,
            StringResources.ImportSettingsView_KeepMostTranslationUnits
        };

        public CloudMigrationSettingsViewModel(CloudTranslationMemoryGridViewModel outputTmViewModel,
            RecognizersSelectorViewModel recognizersVm,
            WordCountFlagsSelectorViewModel wordCountFlagsVm)
        {

            _outputTmViewModel = outputTmViewModel;
            RecognizersVm = recognizersVm;
            WordCountFlagsVm = wordCountFlagsVm;

            Description = outputTmViewModel.Description;
            Copyright = outputTmViewModel.Copyright;
            // This value goes into the base class's Get/Set store, unlike the other copied values,
            // which are plain auto-properties.
            TargetSegmentsDiffer = outputTmViewModel.ImportSettings.TargetSegmentsDiffer;
            ImportTusAsPlainText = outputTmViewModel.ImportSettings.ImportTusAsPlainText;
            SaveCommand = new RelayCommand<System.Windows.Window>(Save);
        }

        public string Description { get; set; }
        public string Copyright { get; set; }
        public bool ImportTusAsPlainText { get; set; }
        public TuUpdateMode TargetSegmentsDiffer
        {
            get => Get<TuUpdateMode>(nameof(TargetSegmentsDiffer));
            set => Set(nameof(TargetSegmentsDiffer), value);
        }

        /// <summary>
        /// Clears only the two selectors' errors and does not call the base implementation.
        /// </summary>
        public override void ClearErrors()
        {
            RecognizersVm.ClearErrors();
            WordCountFlagsVm.ClearErrors();
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so if recognizer validation fails, the word count flags
        /// and base validation do not run and their error state is not refreshed.
        /// </summary>
        public override bool Validate()
        {
            return RecognizersVm.Validate() && WordCountFlagsVm.Validate() && base.Validate();
        }

        /// <summary>
        /// The window comes in as the command parameter. Settings are written to the grid row
        /// before DialogResult is set, so the caller sees true only after the row is updated. A
        /// null window throws after the save has already happened.
        /// </summary>
        private void Save(System.Windows.Window window)
        {
            SaveSettings();
            window.DialogResult = true;
            window.Close();
        }

        /// <summary>
        /// Public so the settings can be saved without a window. It replaces the row's
        /// ImportSettings with a new object rather than changing the existing one.
        /// </summary>
        public void SaveSettings()
        {
            var importSettings = new CloudTmImportSettings
            {
                ImportTusAsPlainText = ImportTusAsPlainText,
                TargetSegmentsDiffer = TargetSegmentsDiffer,
                Recognizers = RecognizersVm.GetSelectedValues(),
                WordCountFlags = WordCountFlagsVm.GetSelectedValues()
            };
            _outputTmViewModel.Description = Description;
            _outputTmViewModel.Copyright = Copyright;
            _outputTmViewModel.ImportSettings = importSettings;
        }
    }
}
