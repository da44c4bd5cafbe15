/*
 * Outer view model of the engine page, wrapping TranslationEnginesUserControlViewModel and the
 * shared LanguageCloudProjectWizardData. Through the event aggregator it listens for location,
 * project template and language changes. Each of these sets ChangeEventHappened, which the page
 * reads to decide whether to reload. LoadDataAsync feeds the wizard's folders, languages, location
 * and query strategy to the inner view model. Validate and ClearErrors combine both levels, and
 * Save writes the chosen engine back into the wizard data.
 */
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Common.ViewModels;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Events;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Model;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.Model;
using System;
using System.Linq;
using System.Threading.Tasks;
using LCParallelZip;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.TranslationResources.ViewModel
{
    public class TranslationEnginesViewModel : ValidationViewModelBase, IDisposable
    {
        /// <summary>
        /// Shared wizard data: read when loading and written by Save, so later pages see the chosen
        /// engine.
        /// </summary>
        private readonly LanguageCloudProjectWizardData _projectWizardData;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Subscription tokens from SubscribeToChanges; they stay null until it runs and are
        /// disposed in Dispose.
        /// </summary>
        private IDisposable _locationChangedEvent;
        private IDisposable _projectTemplateChangedEvent;
        private IDisposable _languagesChangedEvent;

        public TranslationEnginesViewModel(LanguageCloudProjectWizardData projectWizardData,
                                           IEventAggregator eventAggregator,
                                           TranslationEnginesUserControlViewModel translationEnginesUserControlViewModel)
        {
            _projectWizardData = projectWizardData;
            TranslationEnginesUserControlViewModel = translationEnginesUserControlViewModel;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// The engines were loaded for the old languages, so the selection is invalidated and a
        /// reload is flagged.
        /// </summary>
        private void OnLanguagesChanged(LanguagesChangedEvent a)
        {
            ChangeEventHappened = true;
            TranslationEnginesUserControlViewModel.InvalidateSelection();
        }

        /// <summary>
        /// Location is also a load parameter, so it gets the same handling as a language change.
        /// </summary>
        private void OnLocationChanged(LocationChangedEvent a)
        {
            ChangeEventHappened = true;
            TranslationEnginesUserControlViewModel.InvalidateSelection();
        }

        private void OnProjectTemplateChanged(ProjectTemplateChangedEvent a)
        {
            // After a template change, a null TranslationProfileId clears the selection. Otherwise
            // that id is remembered and re-selected among the loaded engines.
            if (_projectWizardData.TranslationProfileId == null)
            {
                TranslationEnginesUserControlViewModel.SelectedTranslationEngine = null;
            }
            else
            {
                TranslationEnginesUserControlViewModel.SetLastSelectedTranslationEngineId(_projectWizardData.TranslationProfileId);
                TranslationEnginesUserControlViewModel.SelectLastUsedTranslationEngine();
            }

            ChangeEventHappened = true;
        }

        /// <summary>
        /// Set by every change handler; on back navigation the page reloads only when this is true,
        /// and it resets the flag after loading.
        /// </summary>
        public bool ChangeEventHappened { get; set; }

        public TranslationEnginesUserControlViewModel TranslationEnginesUserControlViewModel { get; }

        /// <summary>
        /// The page calls this only on the first display.
        /// </summary>
        public void SubscribeToChanges()
        {
            _locationChangedEvent =
                _eventAggregator.GetEvent<LocationChangedEvent>().Subscribe(OnLocationChanged);
            _projectTemplateChangedEvent = _eventAggregator.GetEvent<ProjectTemplateChangedEvent>()
                                                           .Subscribe(OnProjectTemplateChanged);
            _languagesChangedEvent = _eventAggregator.GetEvent<LanguagesChangedEvent>().Subscribe(OnLanguagesChanged);
        }

        public async Task LoadDataAsync()
        {
            // The last selected id is set before the load so that it is already in place when the
            // engines arrive.
            TranslationEnginesUserControlViewModel
                .SetLastSelectedTranslationEngineId(_projectWizardData.TranslationProfileId);
            // Target languages are reduced to ISO abbreviations; for example, two targets give a
            // two-element list. SourceLanguage, TargetLanguages and Location must be set before
            // this call.
            await TranslationEnginesUserControlViewModel.LoadDataAsync(_projectWizardData.Folders,
                                                                       _projectWizardData.SourceLanguage
                                                                                         .IsoAbbreviation,
                                                                       _projectWizardData.TargetLanguages
                                                                                         .Select(language =>
                                                                                                     language
                                                                                                        .IsoAbbreviation)
                                                                                         .ToList(),
                                                                       _projectWizardData.Location.Id,
                                                                       _projectWizardData
                                                                          .ResourcesQueryStrategy);
            // The control is enabled only after the load completes; if the load throws, this line
            // is not reached.
            TranslationEnginesUserControlViewModel.IsTranslationEnginesUserControlEnabled = true;
        }

        public void Dispose()
        {
            // Null-conditional because Dispose can run without SubscribeToChanges having been
            // called.
            _locationChangedEvent?.Dispose();
            _projectTemplateChangedEvent?.Dispose();
            _languagesChangedEvent?.Dispose();
        }

        public override void ClearErrors()
        {
            base.ClearErrors();
            TranslationEnginesUserControlViewModel.ClearErrors();
        }

        public void Save()
        {
            // Requires a selected engine. ToList makes a new list, so later changes to the
            // engine's collection leave the wizard's list unchanged. The stored id becomes
            // TranslationProfileId, which LoadDataAsync uses to restore the selection.
            _projectWizardData.Resources = TranslationEnginesUserControlViewModel.SelectedTranslationEngine.Resources
                                                                                  .ToList();
            _projectWizardData.TranslationProfileId = TranslationEnginesUserControlViewModel.SelectedTranslationEngine.Id;
            _projectWizardData.SelectedTranslationEngine = TranslationEnginesUserControlViewModel.SelectedTranslationEngine;
        }

        public override bool Validate()
        {
            // Both validations run before the results are combined, so each level reports its
            // errors even when the other fails.
            bool isValid = base.Validate();
            bool isValidDetail = TranslationEnginesUserControlViewModel.Validate();
            return isValid && isValidDetail;
        }
    }
}
