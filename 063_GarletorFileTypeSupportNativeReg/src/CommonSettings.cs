using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.RegEx
{
    /// <summary>
    /// The settings of the regular expression file type that are not patterns: what becomes of the line breaks inside
    /// a paragraph, and whether a UTF-8 target file starts with a byte-order mark.
    /// </summary>
    public class CommonSettings : FileTypeSettingsBase
    {
        public const string SettingLineBreakHandling = "LineBreakHandling";
        public const string SettingWriteUtf8Bom = "WriteUtf8Bom";

        private const LineBreakHandlingType DefaultLineBreakHandling = LineBreakHandlingType.Replace;
        private const WriteUtf8BomType DefaultWriteUtf8Bom = WriteUtf8BomType.Preserve;

        private LineBreakHandlingType _lineBreakHandling;
        private WriteUtf8BomType _writeUtf8Bom;

        public CommonSettings()
        {
            ResetToDefaults();
        }

        /// <summary>
        /// Remove: a line break in a paragraph becomes a space; Replace: it becomes a placeholder tag that is written
        /// back as the file's line break; Keep: it stays in the text.
        /// </summary>
        public LineBreakHandlingType LineBreakHandling
        {
            get => _lineBreakHandling;
            set
            {
                _lineBreakHandling = value;
                OnPropertyChanged(SettingLineBreakHandling);
            }
        }

        public WriteUtf8BomType WriteUtf8Bom
        {
            get => _writeUtf8Bom;
            set
            {
                _writeUtf8Bom = value;
                OnPropertyChanged(SettingWriteUtf8Bom);
            }
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            LineBreakHandling = GetSettingFromSettingsGroup(group, SettingLineBreakHandling, DefaultLineBreakHandling);
            WriteUtf8Bom = GetSettingFromSettingsGroup(group, SettingWriteUtf8Bom, DefaultWriteUtf8Bom);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(group, SettingLineBreakHandling, LineBreakHandling, DefaultLineBreakHandling);
            UpdateSettingInSettingsGroup(group, SettingWriteUtf8Bom, WriteUtf8Bom, DefaultWriteUtf8Bom);
        }

        public override void ResetToDefaults()
        {
            LineBreakHandling = DefaultLineBreakHandling;
            WriteUtf8Bom = DefaultWriteUtf8Bom;
        }
    }
}
