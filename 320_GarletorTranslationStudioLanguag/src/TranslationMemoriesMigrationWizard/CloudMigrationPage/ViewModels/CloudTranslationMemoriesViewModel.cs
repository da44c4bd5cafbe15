/*
 * View model for the cloud page of the translation memory migration wizard, holding one grid row
 * per translation memory. It fetches locations, field templates and language processing rules from
 * cloud providers, stores each result in the shared wizard data and pushes it into every row.
 * LoadAsync runs the three fetches in sequence, then clears errors and loads each row. Finish
 * validates all rows and rewrites the wizard's cloud TM configuration from them. Each fetch has
 * its own busy flag, and a failed fetch is logged and shown as a timed error message on every row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage.Helpers;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudSettingsDialog;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Converters;
using Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.TranslationMemoriesMigrationWizard.CloudMigrationPage.ViewModels
{
    public class CloudTranslationMemoriesViewModel : ValidationViewModelBase
    {
        /// <summary>
        /// Shared wizard state: the refresh methods write Locations, FieldTemplates and Rules into
        /// it, and Finish rewrites its cloud TM configuration.
        /// </summary>
        private readonly ITranslationMemoryMigrationWizardData _data;
        private readonly CloudTranslationMemoryCreator _dependencyCreator;
        /// <summary>
        /// Each flag guards one refresh method. It is set before the first await and cleared in
        /// finally, so a failed fetch does not block later refreshes.
        /// </summary>
        private bool _isLoadingLocations = false;
        private bool _isLoadingFieldTemplates = false;
        private bool _isLoadingRules = false;
        private readonly ILCDataProviders _languageCloudDataProvider;
        private readonly List<string> _permissions;
        private readonly ILogger<CloudTranslationMemoriesViewModel> _logger;
        private readonly IFieldTemplatesProvider _fieldTemplatesProvider;
        private readonly ILanguageProcessingRulesProvider _languageProcessingRulesProvider;

        public CloudTranslationMemoriesViewModel(
            ITranslationMemoryMigrationWizardData data,
            CloudTranslationMemoryCreator dependencyCreator,
            ILCDataProviders studioBFFService,
            IFieldTemplatesProvider fieldTemplatesProvider,
            ILanguageProcessingRulesProvider languageProcessingRulesProvider,
            List<string> permissions,
            ILogger<CloudTranslationMemoriesViewModel> logger)
        {
            _data = data;
            _dependencyCreator = dependencyCreator;
            _languageCloudDataProvider = studioBFFService;
            _permissions = permissions;
            _logger = logger;
            _fieldTemplatesProvider = fieldTemplatesProvider;
            _languageProcessingRulesProvider = languageProcessingRulesProvider;
            CloudTranslationMemories = new ObservableCollection<CloudTranslationMemoryGridViewModel>();

            // The commands wrap the async refresh methods in async lambdas. Those methods catch
            // their own exceptions, so a failed fetch does not propagate out of the command.
            RefreshLocationsDelegateCommand = new DelegateCommand(async () => await RefreshLocationsAsync());
            RefreshFieldTemplatesDelegateCommand = new DelegateCommand(async () => await RefreshFieldTemplatesAsync());
            RefreshLanguageProcessingRulesDelegateCommand = new DelegateCommand(async () => await RefreshLanguageProcessingRulesAsync());
            OpenImportSettingsDialogCommand =
                new RelayCommand<CloudTranslationMemoryGridViewModel>(OpenImportSettingsDialog);
        }

        public DelegateCommand RefreshLocationsDelegateCommand { get; }
        public DelegateCommand RefreshFieldTemplatesDelegateCommand { get; }
        public DelegateCommand RefreshLanguageProcessingRulesDelegateCommand { get; }

        public async Task RefreshLocationsAsync()
        {
            // While a fetch is already running, a second call returns at once as a completed task,
            // without waiting for the running fetch.
            if (!_isLoadingLocations)
            {
                try
                {
                    _isLoadingLocations = true;
                    // The result is a pair: Item1 becomes each row's Locations and Item2 its
                    // LocationsCache.
                    var locations = await _languageCloudDataProvider.FolderProvider.GetFolders(_permissions);
                    _data.Locations = locations;

                    foreach (var viewModel in CloudTranslationMemories)
                    {
                        // All three pickers save their selection before the location lists change.
                        // Only the location selection is restored within this loop.
                        viewModel.FieldTemplateViewModel.SaveOldSelection();
                        viewModel.RulesViewModel.SaveOldSelection();
                        viewModel.LocationViewModel.SaveOldSelection();
                        viewModel.LocationViewModel.Locations = locations.Item1;
                        viewModel.LocationViewModel.LocationsCache = locations.Item2;
                        // These run after the new location lists are assigned and before the
                        // location selection is restored.
                        viewModel.UpdateLocationsForFieldTemplates();
                        viewModel.UpdateLocationsForLanguageProcessingRules();
                        viewModel.LocationViewModel.RestoreOldSelection();
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "Error fetching locations");
                    // On failure, _data.Locations keeps its previous value and the rows keep their
                    // old lists; every row only shows the timed error message.
                    foreach (var viewModel in CloudTranslationMemories)
                    {
                        viewModel.LocationViewModel.ShowTimedLocationErrorMessage = true;
                    }
                }
                finally
                {
                    _isLoadingLocations = false;
                }
            }
        }

        public async Task RefreshFieldTemplatesAsync()
        {
            if (!_isLoadingFieldTemplates)
            {
                try
                {
                    _isLoadingFieldTemplates = true;
                    var fieldTemplates = await _fieldTemplatesProvider.GetAllFieldTemplates();
                    // The wizard data is updated before the rows. A failed fetch leaves both the
                    // data and the rows unchanged.
                    _data.FieldTemplates = fieldTemplates;
                    foreach (var viewModel in CloudTranslationMemories)
                    {
                        // Unlike the location refresh, no selection is saved or restored here; the
                        // row's field template view model receives the new list directly.
                        viewModel.FieldTemplateViewModel.RefreshItems(fieldTemplates);
                        viewModel.UpdateLocationsForFieldTemplates();
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "Error fetching field templates");
                    foreach (var viewModel in CloudTranslationMemories)
                    {
                        viewModel.FieldTemplateViewModel.ShowTimedFieldTemplateErrorMessage = true;
                    }
                }
                finally
                {
                    _isLoadingFieldTemplates = false;
                }
            }
        }

        public async Task RefreshLanguageProcessingRulesAsync()
        {
            if (!_isLoadingRules)
            {
                try
                {
                    _isLoadingRules = true;
                    var rules = await _languageProcessingRulesProvider.GetAllLanguageProcessingRules();
                    _data.Rules = rules;
                    foreach (var viewModel in CloudTranslationMemories)
                    {
                        // The same pattern as field templates: the rows get the new rule list,
                        // then update their locations for rules.
                        viewModel.RulesViewModel.RefreshItems(rules);
                        viewModel.UpdateLocationsForLanguageProcessingRules();
                    }
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "Error fetching language processing rules");
                    foreach (var viewModel in CloudTranslationMemories)
                    {
                        viewModel.RulesViewModel.ShowTimedLanguageProcessingRuleErrorMessage = true;
                    }
                }
                finally
                {
                    _isLoadingRules = false;
                }
            }
        }


        public RelayCommand<CloudTranslationMemoryGridViewModel> OpenImportSettingsDialogCommand { get; }

        public void OpenImportSettingsDialog(CloudTranslationMemoryGridViewModel selectedViewModel)
        {
            // A new dialog is created on each call and given the selected row, so settings are
            // edited on that row's view model.
            var dialog = new CloudMigrationSettingsDialog();
            dialog.ShowDialog(selectedViewModel);
        }

        public ObservableCollection<CloudTranslationMemoryGridViewModel> CloudTranslationMemories
        {
            get => Get(() => CloudTranslationMemories);
            set => Set(() => CloudTranslationMemories, value);
        }

        internal void LoadGridData()
        {
            // Replaces the whole collection instance. The refresh methods act only on the rows
            // present when they run, so rows created here get data from the next refresh, for
            // example through LoadAsync.
            CloudTranslationMemories = _dependencyCreator.CreateCloudPageGridData(_data);
        }

        public override bool Validate()
        {
            // If base validation fails, the rows are not validated at all.
            var result = base.Validate();
            if (!result)
            {
                return false;
            }

            var filesValidatorResult = true;
            // There is no early exit: every row is validated so each can show its own errors. An
            // empty collection yields true.
            foreach (var viewModel in CloudTranslationMemories)
            {
                if (!viewModel.Validate())
                {
                    filesValidatorResult = false;
                }
            }
            return filesValidatorResult;
        }

        public bool Finish()
        {
            if (!Validate())
            {
                return false;
            }
            // Clearing before AddRange makes repeated Finish calls replace the configuration
            // rather than append duplicates. The entries follow grid row order.
            _data.TranslationMemoryMigration.CloudTmConfiguration.Clear();
            _data.TranslationMemoryMigration.CloudTmConfiguration.AddRange(
                CloudTranslationMemories.Select(viewModel =>
                    ModelConverter.ToCloudTmConfiguration(viewModel)));
            return true;
        }

        public async Task LoadAsync()
        {
            // The fetches run one after another. Each one catches its own errors, so a failed
            // fetch does not stop the later fetches or the row loading.
            await RefreshLocationsAsync();
            await RefreshFieldTemplatesAsync();
            await RefreshLanguageProcessingRulesAsync();
            // Errors are cleared only after all three fetches, then each row loads.
            ClearErrors();
            foreach (var cloudTranslationMemory in CloudTranslationMemories)
            {
                cloudTranslationMemory.Load();
            }
        }

        public override void ClearErrors()
        {
            // Every row's errors are cleared before the page's own.
            foreach (var cloudTranslationMemory in CloudTranslationMemories)
            {
                cloudTranslationMemory.ClearErrors();
            }
            base.ClearErrors();
        }
    }
}
