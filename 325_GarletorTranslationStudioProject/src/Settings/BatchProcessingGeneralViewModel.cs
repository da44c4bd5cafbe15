/*
 * Binds the stored batch-processing settings group to a validated view model. The constructor
 * copies the stored optimize flag and maximum TU batch size into bindable properties. The UI edits
 * those properties, and Save writes them back between BeginEdit and EndEdit. Reset restores the
 * stored values to their defaults and reloads the properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public class BatchProcessingGeneralViewModel : ValidationViewModelBase
    {
        private readonly BatchProcessingGeneralSettings _settings;

        public BatchProcessingGeneralViewModel(BatchProcessingGeneralSettings settings)
        {
            _settings = settings ?? throw new ArgumentNullException(nameof(BatchProcessingGeneralSettings));
            LoadData();
        }

        private void LoadData()
        {
            // The casts read the current values out of the setting objects, so _settings must be
            // assigned before this runs.
            OptimizeBatchProcessing = (bool)_settings.OptimizeBatchProcessing;
            MaxTuBatchSize = (int)_settings.MaxTuBatchSize;
        }

        public bool OptimizeBatchProcessing
        {
            get => Get(() => OptimizeBatchProcessing);
            set => Set(() => OptimizeBatchProcessing, value);
        }

        [Required(AllowEmptyStrings = false, ErrorMessageResourceType = typeof(StringResources), ErrorMessageResourceName = "ValueRequiredValidation")]
        [CustomValidation(typeof(BatchProcessingGeneralViewModel), "ValidateMaxTuBatchSizeRange")]
        public int MaxTuBatchSize
        {
            get => Get<int>(nameof(MaxTuBatchSize));
            set => Set(nameof(MaxTuBatchSize), value);
        }

        public bool DefaultOptimizeBatchProcessing => false;

        public string DefaultMaxTuBatchSize => 200.ToString();

        /// <summary>
        /// CustomValidation calls this static form, which takes the instance from
        /// context.ObjectInstance and delegates to the private overload; 0 fails, 1000 passes.
        /// </summary>
        public static ValidationResult ValidateMaxTuBatchSizeRange(object obj, ValidationContext context)
        {
            BatchProcessingGeneralViewModel viewModel = (BatchProcessingGeneralViewModel)context.ObjectInstance;
            return viewModel.ValidateMaxTuBatchSizeRange((int)obj);
        }

        internal void Reset()
        {
            _settings.OptimizeBatchProcessing.Reset();
            _settings.MaxTuBatchSize.Reset();
            // Reloading pushes the reset values into the bound properties so the view shows them.
            LoadData();
        }

        internal void Save()
        {
            _settings.BeginEdit();
            _settings.OptimizeBatchProcessing.Value = OptimizeBatchProcessing;
            // An out-of-range value such as 1500 is stored as 200, the same figure that
            // DefaultMaxTuBatchSize reports, rather than being saved as typed.
            _settings.MaxTuBatchSize.Value = IsMaxTuBatchSizeValid(MaxTuBatchSize) ? MaxTuBatchSize : 200;
            _settings.EndEdit();
        }

        private ValidationResult ValidateMaxTuBatchSizeRange(int value)
        {
            return IsMaxTuBatchSizeValid(value)
                ? ValidationResult.Success
                : new ValidationResult(StringResources.Error_Invalid_Maximum_Batch_Size);
        }

        private bool IsMaxTuBatchSizeValid(int value)
        {
            return value >= 1 && value <= 1000;
        }
    }
}
