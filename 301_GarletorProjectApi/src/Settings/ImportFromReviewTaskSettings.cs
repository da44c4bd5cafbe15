using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// The settings of the import from review task: which reviewed document goes with each bilingual file, whether the
    /// bilingual file is backed up first, and the status the segments the reviewer changed get.
    /// </summary>
    public class ImportFromReviewTaskSettings : SettingsGroup
    {
        private const string ExternalReviewMappingItemsSetting = "ExternalReviewMappingItems";
        private const string BackupSetting = "Backup";
        private const string ConfirmationLevelSetting = "ConfirmationLevel";

        public Setting<List<ExternalReviewMappingItem>> ExternalReviewMappingItems => GetSetting<List<ExternalReviewMappingItem>>(ExternalReviewMappingItemsSetting);

        public Setting<bool> Backup => GetSetting<bool>(BackupSetting);

        public Setting<ConfirmationLevel> ConfirmationLevel => GetSetting<ConfirmationLevel>(ConfirmationLevelSetting);

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case ExternalReviewMappingItemsSetting:
                    return new List<ExternalReviewMappingItem>();
                case BackupSetting:
                    return true;
                case ConfirmationLevelSetting:
                    return Garletor.Core.Globalization.ConfirmationLevel.Translated;
            }
            return base.GetDefaultValue(settingId);
        }
    }
}
