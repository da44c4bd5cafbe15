using System.Collections.Generic;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// The settings of the retrofit task: which reviewed target document goes with each bilingual file, whether the
    /// bilingual file is backed up first, the lowest quality of the alignments that change it, whether the task stops
    /// after the reverse alignment for the user to review it, and where the task put the retrofit file.
    /// </summary>
    public class RetrofitSettings : SettingsGroup
    {
        private const string RetrofitFileMappingItemsSetting = "RetrofitFileMappingItems";
        private const string BackupSetting = "Backup";
        private const string MinumReverseAlignmentQualitySetting = "MinumReverseAlignmentQuality";
        private const string PauseToReviewReverseAlignmentSetting = "PauseToReviewReverseAlignment";
        private const string RetrofitPathSetting = "RetrofitPath";

        public Setting<List<RetrofitFileMappingItem>> RetrofitFileMappingItems => GetSetting<List<RetrofitFileMappingItem>>(RetrofitFileMappingItemsSetting);

        public Setting<bool> Backup => GetSetting<bool>(BackupSetting);

        /// <summary>
        /// 0 to 100.
        /// </summary>
        public Setting<byte> MinumReverseAlignmentQuality => GetSetting<byte>(MinumReverseAlignmentQualitySetting);

        public Setting<bool> PauseToReviewReverseAlignment => GetSetting<bool>(PauseToReviewReverseAlignmentSetting);

        public Setting<string> RetrofitPath => GetSetting<string>(RetrofitPathSetting);

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case RetrofitFileMappingItemsSetting:
                    return new List<RetrofitFileMappingItem>();
                case BackupSetting:
                    return true;
                case MinumReverseAlignmentQualitySetting:
                    return (byte)70;
                case PauseToReviewReverseAlignmentSetting:
                    return false;
                case RetrofitPathSetting:
                    return string.Empty;
            }
            return base.GetDefaultValue(settingId);
        }
    }
}
