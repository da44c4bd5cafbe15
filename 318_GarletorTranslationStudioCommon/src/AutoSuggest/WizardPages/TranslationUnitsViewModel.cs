/*
 * Backs the wizard page that sets how many translation units to process from the chosen memory.
 * Each time the page is shown, it first checks whether the memory path has changed since the last
 * showing. If so, it resets the stored maximum to a recommendation based on available physical
 * memory. It then loads the count, capped by the memory's unit count. Both Submit and Back store
 * TuCount in the shared data.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;
using Garletor.Platform.UI.Command;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.TranslationStudio.Common.AutoSuggest.WizardPages
{
    internal class TranslationUnitsViewModel : AbstractWizardPageViewModel<AutoSuggestWizardSharedData>
    {
        #region State

        /// <summary>
        /// Path seen at the previous OnShow; it starts as null, so the first showing counts as a
        /// change whenever the shared path is set.
        /// </summary>
        private string _translationMemoryFilePath;

        #endregion

        #region Constructors

        public TranslationUnitsViewModel()
        {
            PageTitle = StringResources.GenerateAutoSuggestDictionaryWizard_TranslationUnitsPage_Name;
            PageDescription = StringResources.GenerateAutoSuggestDictionaryWizard_TranslationUnitsPage_Description;
            ResetCommand = new RelayCommand(ExecuteReset);
        }

        #endregion

        #region Public Properties

        public int TuCount { get => Get(() => TuCount); set => Set(() => TuCount, value); }
        public int TuCountMax { get => Get(() => TuCountMax); set => Set(() => TuCountMax, value); }
        public ICommand ResetCommand { get; set; }

        public override string HelpId => "NewAutoSuggestDictionaryWizard_AutoSuggest_Dictionary_TranslationUnits";

        #endregion

        #region AbstractWizardPageViewModel Implementation
        public override void OnShow(bool navigatesForward)
        {
            if (HasTranslationMemoryChanged())
            {
                Reset();
            }
            Load();
        }

        public override bool Submit()
        {
            _model.MaximumTranslationUnitsToProcess = TuCount;
            return true;
        }

        public override bool OnBack()
        {
            return Submit();
        }

        #endregion

        #region Private Methods

        private void ExecuteReset()
        {
            Reset();
            Load();
        }

        private void Load()
        {
            // Caps the stored maximum by the unit count: a stored 50000 with 12000 units gives
            // 12000.
            TuCount = Math.Min(_model.MaximumTranslationUnitsToProcess, _model.TranslationMemoryFacade.TranslationUnitCount);
            TuCountMax = _model.TranslationMemoryFacade.TranslationUnitCount;
        }

        private void Reset()
        {
            _model.MaximumTranslationUnitsToProcess = Math.Min(CalculateRecommendedTranslationUnitsToProcess(), _model.TranslationMemoryFacade.TranslationUnitCount);
        }
    
        private bool HasTranslationMemoryChanged()
        {
            // Compares and records in one step, so a second call without a path change returns
            // false.
            var hasChanged = _translationMemoryFilePath != _model.TranslationMemoryFilePath;
            _translationMemoryFilePath = _model.TranslationMemoryFilePath;
            return hasChanged;
        }

        private int CalculateRecommendedTranslationUnitsToProcess()
        {
            // With 1000 MB available: 245000 - 23400 = 221600, rounded down to 221000. With 100
            // MB: 1100 rounds to 1000 and is raised to the 10000 floor. With 0 MB: -23400 becomes
            // -23000, also raised to 10000.
            int count = 245 * GetAvailableMemory() - 23400;
            count -= count % 1000;
            if (count < 10000)
            {
                count = 10000;
            }
            return count;
        }

        private int GetAvailableMemory()
        {
#pragma warning disable S1215 // "GC.Collect" should not be called
            // Passing true makes GetTotalMemory run a garbage collection first; the returned size
            // is discarded, so the call only collects before the counter is read.
            GC.GetTotalMemory(true);
#pragma warning restore S1215 // "GC.Collect" should not be called
            long availableMemory;
            // Reads the Available MBytes counter of the Memory category once; a negative reading
            // is clamped to 0.
            using (var cnt = new PerformanceCounter("Memory", "Available MBytes"))
            {
                availableMemory = (long)cnt.NextValue();
            }
            if (availableMemory < 0)
            {
                availableMemory = 0;
            }
            return (int)availableMemory;
        }

        #endregion
    }
}
