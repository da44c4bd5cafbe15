using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.ApiClientSdk.StudioBFF.Models.Folders;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels.Enums;
using Garletor.Desktop.Platform.MVVM;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.LocalSelectionPage.ViewModel;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Model;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage.ViewModels
{
    /// <summary>
    /// Represents the data structure and logic for managing the Cloud Translation Memory grid view model.
    /// </summary>
    public class CloudTranslationMemoryGridViewModel : ValidationViewModelBase, IDisposable
    {
        /// <summary>
        /// Text shown in the error message only; the check in ValidateTMName uses
        /// Path.GetInvalidFileNameChars(), which also rejects characters not listed here.
        /// </summary>
        private const string InvalidFilenameCharacters = "< > | : * ? \" \\ /";
        private bool _disposedValue;

        /// <summary>
        /// Gets the view model for the corresponding Grid Location.
        /// </summary>
        public GridLocationViewModel LocationViewModel { get; }

        /// <summary>
        /// Gets the view model for the corresponding field templates in Grid Location.
        /// </summary>
        public GridFieldTemplatesViewModel FieldTemplateViewModel { get; }

        /// <summary>
        /// Gets the view model for the corresponding language processing rules in Grid Location.
        /// </summary>
        public GridLanguageProcessingRulesViewModel RulesViewModel { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudTranslationMemoryGridViewModel"/> class.
        /// </summary>
        /// <param name="gridLocationViewModel">The view model for the grid location.</param>
        /// <param name="fieldsViewModel">The view model for the field templates.</param>
        /// <param name="rulesViewModel">The view model for the language processing rules view.</param>
        public CloudTranslationMemoryGridViewModel(GridLocationViewModel gridLocationViewModel, GridFieldTemplatesViewModel fieldsViewModel, GridLanguageProcessingRulesViewModel rulesViewModel)
        {
            LocationViewModel = gridLocationViewModel;
            FieldTemplateViewModel = fieldsViewModel;
            RulesViewModel = rulesViewModel;
            IncludedLocalTms = new ObservableCollection<LocalTranslationMemoryGridViewModel>();
        }

        /// <summary>
        /// Gets or sets the local inputTranslationMemoryModels for change.
        /// </summary>
        public ObservableCollection<LocalTranslationMemoryGridViewModel> IncludedLocalTms
        {
            get => Get(() => IncludedLocalTms);
            set
            {
                // Settings are derived again only when a different collection is assigned; adding
                // to or removing from the current collection does not refresh them. The
                // constructor's assignment runs this with an empty collection, giving the
                // defaults.
                if (Set(() => IncludedLocalTms, value))
                {
                    InitializeSettings(IncludedLocalTms);
                }
            }
        }
       
        /// <summary>
        /// Initializes the settings for cloud TM and import.
        /// </summary>
        private void InitializeSettings(ObservableCollection<LocalTranslationMemoryGridViewModel> inputTranslationMemoryModels)
        {
            // These two settings are fixed whatever the source memory holds.
            var cloudTmImportSettings = new CloudTmImportSettings
            {
                ImportTusAsPlainText = false,
                TargetSegmentsDiffer = TuUpdateMode.LeaveUnchanged
              
            };

            var sourceModel = inputTranslationMemoryModels.FirstOrDefault(model => model.TmIconType == LocalTmType.Sdltm);

            if(sourceModel == null)
            {
                sourceModel= inputTranslationMemoryModels.FirstOrDefault();
            }               

            if (sourceModel == null)
            {
                Description = string.Empty;
                Copyright = string.Empty;
                cloudTmImportSettings.Recognizers = BuiltinRecognizers.RecognizeAll;
                cloudTmImportSettings.WordCountFlags = WordCountFlags.BreakOnTag;
            }
            else
            {
                Description = sourceModel.Description;
                Copyright = sourceModel.Copyright;
                cloudTmImportSettings.Recognizers = sourceModel.Recognizers;
                cloudTmImportSettings.WordCountFlags = sourceModel.WordCountFlags;               
            }
            ImportSettings = cloudTmImportSettings;
        }

        /// <summary>
        /// Gets or sets the name of the cloud translation memory.
        /// </summary>
        [CustomValidation(typeof(CloudTranslationMemoryGridViewModel), nameof(ValidateTMName))]
        [MaxLength(180, ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = nameof(StringResources.MigrateLocalTmsToCloudWizard_CloudTmConfigurationWizardPage_MaxNameLength))]
        public string Name
        {
            get => Get(() => Name);
            set => Set(() => Name, value);
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the copyright information.
        /// </summary>
        public string Copyright { get; set; }

        /// <summary>
        /// Gets or sets the import settings for cloud translation memory.
        /// </summary>
        public CloudTmImportSettings ImportSettings { get; set; }

        /// <summary>
        /// Subscribes to changes of the selected location.
        /// </summary>
        public void Load()
        {
            // Each call adds a handler and Dispose removes one, so pair every Load with a Dispose.
            LocationViewModel.PropertyChanged += LocationViewModel_PropertyChanged;
        }

        /// <summary>
        /// Handles the property changed event for the location view model.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void LocationViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the selected folder reloads templates and rules for that folder;
            // other property changes are ignored.
            if (e.PropertyName.Equals("SelectedLocation"))
            {
                FieldTemplateViewModel.LocationChanged(LocationViewModel.SelectedLocation);
                RulesViewModel.LocationChanged(LocationViewModel.SelectedLocation);
            }
        }

        /// <summary>
        /// Clears the errors.
        /// </summary>
        public override void ClearErrors()
        {
            // Child errors are cleared before the base errors.
            LocationViewModel.ClearErrors();
            RulesViewModel.ClearErrors();
            FieldTemplateViewModel.ClearErrors();
            base.ClearErrors();
        }

        /// <summary>
        /// Validates the cloud TM grid.
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Child validation runs first and unconditionally, so every child shows its errors
            // even when base validation fails; the result is true only if all pass.
            bool result = ValidateViewModels();
            return base.Validate() && result;
        }

        /// <summary>
        /// Validate the view models.
        /// </summary>
        /// <returns></returns>
        private bool ValidateViewModels()
        {
            // Each child is validated in its own statement so all three run and report errors;
            // chaining with && would skip later ones after a failure.
            var locationInvalid = LocationViewModel.Validate();
            var fieldTemplateInvalid = FieldTemplateViewModel.Validate();
            var ruleViewInvalid = RulesViewModel.Validate();
            return locationInvalid && fieldTemplateInvalid && ruleViewInvalid;
        }

        /// <summary>
        /// Traverse the folderLocation Model Until null if exist and get the path.
        /// </summary>
        /// <param name="folderLocation">The folder location.</param>
        /// <param name="separator">The separator.</param>
        /// <returns></returns>
        private string GetPath(FolderModel folderLocation, string separator = "/")
        {
            // A folder with no ancestors is the root itself, so the root display name is returned
            // instead of its own name.
            if (folderLocation.Path == null || !folderLocation.Path.Any())
            {
                return StringResources.CloudLocation_RootLocationName;
            }

            var stringBuilder = new StringBuilder();
            // Reverse is deferred, so First and the loop below each enumerate Path afresh, but
            // they yield the same element objects, so the rename on the next lines is what the
            // loop reads.
            var pathPropertiesList = folderLocation.Path.AsEnumerable().Reverse();
            var path0 = pathPropertiesList.First();

            // This overwrites Name on the element stored in folderLocation.Path, so later readers
            // of that folder's Path also see the root name. For example, Path [B, A, X] becomes
            // "<root>/A/B/" followed by the folder name.
            path0.Name = StringResources.CloudLocation_RootLocationName;
            foreach (var pathProperties in pathPropertiesList)
            {
                stringBuilder.Append(pathProperties.Name);
                stringBuilder.Append(separator);
            }

            stringBuilder.Append(folderLocation.Name);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Update Locations of Field Templates.
        /// </summary>
        public void UpdateLocationsForFieldTemplates()
        {
            // Nothing is updated until both the template cache and the location cache are loaded.
            if (FieldTemplateViewModel.FieldTemplatesCache == null)
            {
                return;
            }

            if (LocationViewModel.LocationsCache?.Items == null)
            {
                return;
            }

            foreach (var fieldTemplate in FieldTemplateViewModel.FieldTemplatesCache)
            {
                // When several folders share an Id, ignoring case, the last match sets the name
                // and path.
                foreach (var folder in LocationViewModel.LocationsCache?.Items)
                {
                    if (string.Equals(fieldTemplate.LocationId, folder.Id, StringComparison.OrdinalIgnoreCase))
                    {
                        fieldTemplate.LocationName = folder.Name;
                        fieldTemplate.LocationPath = GetPath(folder);
                    }
                }
            }
        }

        /// <summary>
        /// Update Locations of Language Processing Rules.
        /// </summary>
        public void UpdateLocationsForLanguageProcessingRules()
        {
            // Nothing is updated until both the rule cache and the location cache are loaded.
            if (RulesViewModel.LanguageProcessingRulesCache == null)
            {
                return;
            }

            if (LocationViewModel.LocationsCache?.Items == null)
            {
                return;
            }

            foreach (var rule in RulesViewModel.LanguageProcessingRulesCache)
            {
                foreach (var folder in LocationViewModel.LocationsCache?.Items)
                {
                    if (string.Equals(rule.LocationId, folder.Id, StringComparison.OrdinalIgnoreCase))
                    {
                        rule.LocationName = folder.Name;
                        rule.LocationPath = GetPath(folder);
                    }
                }
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag is set even when disposing is false, so repeat calls do nothing and the
            // handler is removed only on the Dispose() path.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    LocationViewModel.PropertyChanged -= LocationViewModel_PropertyChanged;
                }
                _disposedValue = true;
            }
        }

        /// <summary>
        /// Validates the name of the TM.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="validationContext">The validation context.</param>
        public static ValidationResult ValidateTMName(object obj, ValidationContext validationContext)
        {
            // A value that is not a string throws here instead of giving a validation result.
            var name = (string)obj;
            // Null and empty fail; a name of only spaces passes this check.
            if (string.IsNullOrEmpty(name))
            {
                return new ValidationResult(StringResources.MigrateLocalTmsToCloudWizard_CloudTmConfigurationWizardPage_NameIsRequired);
            }
            if (name.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
            {
                return new ValidationResult(string.Format(StringResources.MigrateLocalTmsToCloudWizard_CloudTmConfigurationWizardPage_NameHasInvalidCharacters, InvalidFilenameCharacters));
            }
            return ValidationResult.Success;
        }

        /// <summary>
        /// Dispose() method calls Dispose(true)
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
