using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// The general settings of batch processing: how translation units are grouped when the tasks search or update translation memories.
    /// </summary>
    public class BatchProcessingGeneralSettings : SettingsGroup
    {
        private const string OptimizeBatchProcessingSetting = "OptimizeBatchProcessing";
        private const string MaxTuBatchSizeSetting = "MaxTuBatchSize";

        /// <summary>
        /// Whether translation units are sent to the translation memories in batches.
        /// </summary>
        public Setting<bool> OptimizeBatchProcessing
        {
            get { return GetSetting<bool>(OptimizeBatchProcessingSetting); }
        }

        /// <summary>
        /// The most translation units sent in one batch.
        /// </summary>
        public Setting<int> MaxTuBatchSize
        {
            get { return GetSetting<int>(MaxTuBatchSizeSetting); }
        }

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case OptimizeBatchProcessingSetting:
                    return false;
                case MaxTuBatchSizeSetting:
                    return 200;
            }
            return base.GetDefaultValue(settingId);
        }
    }
}
