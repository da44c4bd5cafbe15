/*
 * Backs the translation memory settings view by building the providers list, TM tasks and
 * import/export sub-view-models over one shared providers object and keeping their language
 * direction and disabled state in step. Setting LanguageDirection derives the override checkbox
 * from the direction's cascade item. The checkbox setter writes back to that item, disables the
 * grids of a specific pair that does not override, and publishes a change event. The override
 * command asks the user whether to copy the project's providers into the pair before it reloads
 * the providers list. The notification properties pick their message by whether the project
 * configuration has configuration-specific providers.
 */
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.Core;
using Garletor.Platform.UI.Command;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Server;
using Garletor.TranslationResourcesApi.TM;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Events;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Helpers;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.Interfaces;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.ProviderActions.ImportExport;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControlUtils;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationMemoriesSettings
{
    public class TranslationMemorySettingsViewModel : ViewModelBase, IDisposable
    {
        private readonly IProjectProvidersObject _projectProvidersObject;
        private readonly ITranslationProviderService _translationProviderService;
        private readonly IEnumerable<IMultiTmLanguageDirectionFactory> _multiTmLanguageDirectionFactories;

        public TranslationMemorySettingsViewModel(IProjectProvidersObject projectsProvidersObject,
            IMessageService messageService,
            ITranslationProviderService translationProviderService,
            IProjectServerCommuteClientFactory projectServerCommuteClientFactory,
            IStudioWindow studioWindow,
            ILoggerFactory loggerFactory,
            IEnumerable<IMultiTmLanguageDirectionFactory> multiTmLanguageDirectionFactories)
        {
            _projectProvidersObject = projectsProvidersObject;
            _translationProviderService = translationProviderService;
            _multiTmLanguageDirectionFactories = multiTmLanguageDirectionFactories;
            // All three sub-view-models receive the same providers object, so values the page sets
            // on it in OnActivate reach all of them.
            ProvidersListViewModel = new ProvidersListViewModel(projectsProvidersObject, loggerFactory.CreateLogger<ProvidersListViewModel>(), messageService);
            TmTasksViewModel = new TmTasksViewModel(projectsProvidersObject, new UseTranslationResourceCommandItemProvider(projectsProvidersObject), projectServerCommuteClientFactory);
            ImportExportViewModel = new ImportExportViewModel(projectsProvidersObject, studioWindow);

            // The command is always enabled.
            CheckOverrideCommand = new RelayCommand(OverrideCheck, () => { return true; });
        }

        public string OverrideMessage
        {
            get
            {
                return StringResources.TMSettings_OverrideLabel;
            }
        }

        public ICommand CheckOverrideCommand { get; set; }

        public ProvidersListViewModel ProvidersListViewModel
        {
            get => Get(() => ProvidersListViewModel);
            set => Set(() => ProvidersListViewModel, value);
        }

        public ImportExportViewModel ImportExportViewModel
        {
            get => Get(() => ImportExportViewModel);
            set => Set(() => ImportExportViewModel, value);
        }

        public TmTasksViewModel TmTasksViewModel
        {
            get => Get(() => TmTasksViewModel);
            set => Set(() => TmTasksViewModel, value);
        }

        public bool IsSpecificLanguagePairControl
        {
            get => Get(() => IsSpecificLanguagePairControl);
            set => Set(() => IsSpecificLanguagePairControl, value);
        }

        public string AdditionalProvidersMessage
        {
            get => Get(() => AdditionalProvidersMessage);
            set => Set(() => AdditionalProvidersMessage, value);
        }

        public IconType AdditionalProvidersIcon
        {
            get => Get(() => AdditionalProvidersIcon);
            set => Set(() => AdditionalProvidersIcon, value);
        }

        public ILanguageDirection LanguageDirection
        {
            get => Get(() => LanguageDirection);
            set
            {
                Set(() => LanguageDirection, value);
                // Read before IsOverrideChecked is set, because that setter writes the checkbox
                // value into OverrideParent. Example: OverrideParent is true with zero cascade
                // entries, so the box is unchecked, the setter writes false, and the next line
                // restores true.
                var overrideParent = value != null && value.CascadeItem.OverrideParent;
                // Checked only when the direction overrides its parent and has at least one
                // cascade entry.
                IsOverrideChecked = value != null && value.CascadeItem.OverrideParent && value.CascadeItem.CascadeEntryItems.Count != 0;
                if (value != null)
                    value.CascadeItem.OverrideParent = overrideParent;
                // Sub-view-models are updated after IsOverrideChecked, whose setter reads
                // LanguageDirection.
                ProvidersListViewModel.LanguageDirection = value;
                TmTasksViewModel.LanguageDirection = value;
            }
        }

        public bool IsOverrideChecked
        {
            get => Get(() => IsOverrideChecked);
            set
            {
                Set(() => IsOverrideChecked, value);
                if (LanguageDirection != null)
                    LanguageDirection.CascadeItem.OverrideParent = value;
                // The grids are disabled only for a specific language pair that does not override;
                // in the all-pairs view they stay enabled whatever the value.
                ProvidersListViewModel.IsLabelVisibleAndGridDisabled = IsSpecificLanguagePairControl && !value;
                TmTasksViewModel.IsLabelVisibleAndGridDisabled = IsSpecificLanguagePairControl && !value;
                ImportExportViewModel.IsLabelVisibleAndGridDisabled = IsSpecificLanguagePairControl && !value;

                // Only the specific-pair view announces the override change, and the event carries
                // the project configuration.
                if (IsSpecificLanguagePairControl)
                {
                    _projectProvidersObject.EventAggregator.Publish(new SettingsOverriddenChangedEvent(_projectProvidersObject.ProjectConfiguration));
                }
            }
        }

        /// <summary>
        /// First updates the disabled state from the current checkbox. When the box is checked and
        /// the user answers yes, a single-language view with a direction replaces its cascade item
        /// with one built from the project-level item for that pair and marked as overriding, and
        /// then the providers are reloaded. An unchecked box or a no answer copies nothing.
        /// </summary>
        private void OverrideCheck()
        {
            ProvidersListViewModel.IsLabelVisibleAndGridDisabled = IsSpecificLanguagePairControl && !IsOverrideChecked;
            TmTasksViewModel.IsLabelVisibleAndGridDisabled = IsSpecificLanguagePairControl && !IsOverrideChecked;

            if (IsOverrideChecked == true)
            {
                var result = GlobalServices.MessageService.AskYesNoQuestion(StringResources.TranslationMemoriesSettings_CopyTranslationProvidersFromAllLanguagePairs);

                if (result == Garletor.Platform.Interfaces.UI.Buttons.yes)
                {
                    if (!_projectProvidersObject.MultiLanguage && LanguageDirection != null)
                    {
                        var languageDirection = GetLanguagePair(LanguageDirection);
                        // The specific item is derived from the configuration's general cascade
                        // item for the source and target cultures of the pair.
                        var specificCascadeItem = CreateSpecificCascadeItem(LanguageDirection.Configuration.CascadeItem, languageDirection);
                        specificCascadeItem.OverrideParent = true;
                        LanguageDirection.CascadeItem.Update(specificCascadeItem);
                    }

                    ProvidersListViewModel.LoadProviders();
                }
            }
        }

        private ProjectCascadeItem CreateSpecificCascadeItem(ProjectCascadeItem generalCascadeItem, LanguagePair languageDirection)
        {
            var factory = new SpecificCascadeItemFactory(_translationProviderService, _multiTmLanguageDirectionFactories);
            // The server events of the providers object are passed on to the factory.
            return factory.CreateSpecificCascadeItem(generalCascadeItem, languageDirection, _projectProvidersObject.ServerEvents);
        }

        private LanguagePair GetLanguagePair(ILanguageDirection languageDirection)
        {
            return new LanguagePair(languageDirection.SourceLanguage.CultureInfo, languageDirection.TargetLanguage.CultureInfo);
        }

        /// <summary>
        /// Picks the warning text when the project configuration has configuration-specific
        /// providers, and the information text otherwise.
        /// </summary>
        public void UpdateExtensionTranslationProviderNotification()
        {
            // If there is a provider other than TM or Termbase make yellow triangle
            if (_projectProvidersObject.ProjectConfiguration.HasProjectConfigurationSpecificProviders())
            {
                SetUIToWarning();
                return;
            }

            SetUIToInformation();
        }

        private void SetUIToWarning()
        {
            AdditionalProvidersMessage = StringResources.ExceptionsTranslationProviders_Warning;
            AdditionalProvidersIcon = IconType.Warning;
        }

        private void SetUIToInformation()
        {
            AdditionalProvidersMessage = StringResources.ExceptionsTranslationProviders_Information;
            AdditionalProvidersIcon = IconType.Warning;
        }

        /// <summary>
        /// The settings page calls this only after no other page still shares this view model.
        /// </summary>
        public void Dispose()
        {
            ProvidersListViewModel.Dispose();
            ImportExportViewModel.Dispose();
        }
    }
}
