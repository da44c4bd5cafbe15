using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
    /// <summary>
    /// The settings of a delimited file type: the delimiter, the columns that hold the source, the
    /// translation and comments, the lines that are left out, and how existing translations come in.
    /// Columns count from 1.
    /// </summary>
    public class GeneralSettings : FileTypeSettingsBase
    {
        private const string SettingDelimiterType = "DelimiterType";
        private const string SettingOtherDelimiter = "OtherDelimiter";
        private const string SettingExcludeFirstLine = "ExcludeFirstLine";
        private const string SettingExcludeLinesWithoutDelimiter = "ExcludeLinesWithoutDelimiter";
        private const string SettingSourceColumn = "SourceColumn";
        private const string SettingTargetColumn = "TargetColumn";
        private const string SettingCommentColumn = "CommentColumn";
        private const string SettingExtractComments = "ExtractComments";
        private const string SettingExcludeLinesWithoutComments = "ExcludeLinesWithoutComments";
        private const string SettingLockExistingTranslations = "LockExistingTranslations";
        private const string SettingConfirmExistingTranslations = "ConfirmExistingTranslations";
        private const string SettingFileNotMatchingFormattingRequirements = "FileNotMatchingFormattingRequirements";

        public GeneralSettings()
        {
            ResetToDefaults();
        }

        /// <summary>
        /// The delimiter a new configuration starts with; the comma and tab file types each have
        /// their own.
        /// </summary>
        protected virtual DelimiterType DefaultDelimiterType => DelimiterType.Comma;

        public DelimiterType DelimiterType { get; set; }

        /// <summary>
        /// The delimiter used when DelimiterType is Other.
        /// </summary>
        public string OtherDelimiter { get; set; }

        /// <summary>
        /// The first line is a header and is not translated.
        /// </summary>
        public bool ExcludeFirstLine { get; set; }

        public bool ExcludeLinesWithoutDelimiter { get; set; }

        public int SourceColumn { get; set; }

        public int TargetColumn { get; set; }

        public int CommentColumn { get; set; }

        public bool ExtractComments { get; set; }

        /// <summary>
        /// With comments extracted, a line whose comment column is empty is not translated.
        /// </summary>
        public bool ExcludeLinesWithoutComments { get; set; }

        public bool LockExistingTranslations { get; set; }

        public bool ConfirmExistingTranslations { get; set; }

        /// <summary>
        /// The file type also takes files whose lines do not all have the source column.
        /// </summary>
        public bool FileNotMatchingFormattingRequirements { get; set; }

        /// <summary>
        /// The text that separates the fields of a line.
        /// </summary>
        public string Delimiter
        {
            get
            {
                switch (DelimiterType)
                {
                    case DelimiterType.Tab:
                        return "\t";
                    case DelimiterType.Comma:
                        return ",";
                    default:
                        return OtherDelimiter ?? string.Empty;
                }
            }
        }

        public override void ResetToDefaults()
        {
            DelimiterType = DefaultDelimiterType;
            OtherDelimiter = string.Empty;
            ExcludeFirstLine = false;
            ExcludeLinesWithoutDelimiter = false;
            SourceColumn = 1;
            TargetColumn = 2;
            CommentColumn = 3;
            ExtractComments = false;
            ExcludeLinesWithoutComments = false;
            LockExistingTranslations = false;
            ConfirmExistingTranslations = false;
            FileNotMatchingFormattingRequirements = false;
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            PopulateFromSettingsGroup(settingsBundle.GetSettingsGroup(fileTypeConfigurationId));
        }

        /// <summary>
        /// Reads the settings from a file type configuration's group; a missing setting takes its
        /// default.
        /// </summary>
        public void PopulateFromSettingsGroup(ISettingsGroup group)
        {
            var defaults = (GeneralSettings)MemberwiseClone();
            defaults.ResetToDefaults();
            DelimiterType = GetSettingFromSettingsGroup(group, SettingDelimiterType, defaults.DelimiterType);
            OtherDelimiter = GetSettingFromSettingsGroup(group, SettingOtherDelimiter, defaults.OtherDelimiter);
            ExcludeFirstLine = GetSettingFromSettingsGroup(group, SettingExcludeFirstLine, defaults.ExcludeFirstLine);
            ExcludeLinesWithoutDelimiter = GetSettingFromSettingsGroup(group, SettingExcludeLinesWithoutDelimiter, defaults.ExcludeLinesWithoutDelimiter);
            SourceColumn = GetSettingFromSettingsGroup(group, SettingSourceColumn, defaults.SourceColumn);
            TargetColumn = GetSettingFromSettingsGroup(group, SettingTargetColumn, defaults.TargetColumn);
            CommentColumn = GetSettingFromSettingsGroup(group, SettingCommentColumn, defaults.CommentColumn);
            ExtractComments = GetSettingFromSettingsGroup(group, SettingExtractComments, defaults.ExtractComments);
            ExcludeLinesWithoutComments = GetSettingFromSettingsGroup(group, SettingExcludeLinesWithoutComments, defaults.ExcludeLinesWithoutComments);
            LockExistingTranslations = GetSettingFromSettingsGroup(group, SettingLockExistingTranslations, defaults.LockExistingTranslations);
            ConfirmExistingTranslations = GetSettingFromSettingsGroup(group, SettingConfirmExistingTranslations, defaults.ConfirmExistingTranslations);
            FileNotMatchingFormattingRequirements = GetSettingFromSettingsGroup(group, SettingFileNotMatchingFormattingRequirements, defaults.FileNotMatchingFormattingRequirements);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            var defaults = (GeneralSettings)MemberwiseClone();
            defaults.ResetToDefaults();
            // The delimiter is always saved: the parser and writer read it with the general
            // settings, whose default is not that of the comma and tab file types.
            SaveInGroup(group, SettingDelimiterType, DelimiterType);
            UpdateSettingInSettingsGroup(group, SettingOtherDelimiter, OtherDelimiter, defaults.OtherDelimiter);
            UpdateSettingInSettingsGroup(group, SettingExcludeFirstLine, ExcludeFirstLine, defaults.ExcludeFirstLine);
            UpdateSettingInSettingsGroup(group, SettingExcludeLinesWithoutDelimiter, ExcludeLinesWithoutDelimiter, defaults.ExcludeLinesWithoutDelimiter);
            UpdateSettingInSettingsGroup(group, SettingSourceColumn, SourceColumn, defaults.SourceColumn);
            UpdateSettingInSettingsGroup(group, SettingTargetColumn, TargetColumn, defaults.TargetColumn);
            UpdateSettingInSettingsGroup(group, SettingCommentColumn, CommentColumn, defaults.CommentColumn);
            UpdateSettingInSettingsGroup(group, SettingExtractComments, ExtractComments, defaults.ExtractComments);
            UpdateSettingInSettingsGroup(group, SettingExcludeLinesWithoutComments, ExcludeLinesWithoutComments, defaults.ExcludeLinesWithoutComments);
            UpdateSettingInSettingsGroup(group, SettingLockExistingTranslations, LockExistingTranslations, defaults.LockExistingTranslations);
            UpdateSettingInSettingsGroup(group, SettingConfirmExistingTranslations, ConfirmExistingTranslations, defaults.ConfirmExistingTranslations);
            UpdateSettingInSettingsGroup(group, SettingFileNotMatchingFormattingRequirements, FileNotMatchingFormattingRequirements, defaults.FileNotMatchingFormattingRequirements);
        }
    }
}
