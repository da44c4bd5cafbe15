using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.JavaResource
{
    /// <summary>
    /// How a value's line continuations and escaped characters are shown, and the byte-order mark of
    /// files written as UTF-8. A kept line continuation is shown either as a tag or as a soft line
    /// break, never both.
    /// </summary>
    public class CommonSettings : FileTypeSettingsBase
    {
        private const string SettingPreserveLineContinuation = "PreserveLineContinuation";
        private const string SettingLineContinuationAsTag = "LineContinuationAsTag";
        private const string SettingConvertEscapedCharsToTag = "ConvertEscapedCharsToTag";
        private const string SettingConvertEscapedUnicode = "ConvertEscapedUnicode";
        private const string SettingWriteUtf8Bom = "WriteUtf8Bom";

        private const bool DefaultPreserveLineContinuation = true;
        private const bool DefaultLineContinuationAsTag = true;
        private const bool DefaultConvertEscapedCharsToTag = true;
        private const bool DefaultConvertEscapedUnicode = true;
        private const WriteUtf8BomType DefaultWriteUtf8Bom = WriteUtf8BomType.Preserve;

        private bool _preserveLineContinuation;
        private bool _lineContinuationAsTag;
        private bool _convertEscapedCharsToTag;
        private bool _convertEscapedUnicode;
        private WriteUtf8BomType _writeUtf8Bom;

        public CommonSettings()
        {
            ResetToDefaults();
        }

        /// <summary>
        /// A value continued on the next line keeps its line break; otherwise its lines are joined.
        /// </summary>
        public bool PreserveLineContinuation
        {
            get { return _preserveLineContinuation; }
            set { _preserveLineContinuation = value; OnPropertyChanged(SettingPreserveLineContinuation); }
        }

        /// <summary>
        /// A kept line continuation is shown as a tag.
        /// </summary>
        public bool IsConvertToTag
        {
            get { return _lineContinuationAsTag; }
            set { _lineContinuationAsTag = value; OnPropertyChanged(SettingLineContinuationAsTag); }
        }

        /// <summary>
        /// A kept line continuation is shown as a soft line break.
        /// </summary>
        public bool IsConvertToSoftLineBreak
        {
            get { return !_lineContinuationAsTag; }
            set { _lineContinuationAsTag = !value; OnPropertyChanged(SettingLineContinuationAsTag); }
        }

        /// <summary>
        /// Escaped control characters (\t, \n, \r, \f) are shown as tags; otherwise as the characters.
        /// </summary>
        public bool ConvertEscapedCharsToTag
        {
            get { return _convertEscapedCharsToTag; }
            set { _convertEscapedCharsToTag = value; OnPropertyChanged(SettingConvertEscapedCharsToTag); }
        }

        /// <summary>
        /// Unicode escapes (\u00e9) are shown as the characters they stand for; otherwise as tags.
        /// </summary>
        public bool ConvertEscapedUnicode
        {
            get { return _convertEscapedUnicode; }
            set { _convertEscapedUnicode = value; OnPropertyChanged(SettingConvertEscapedUnicode); }
        }

        public WriteUtf8BomType WriteUtf8Bom
        {
            get { return _writeUtf8Bom; }
            set { _writeUtf8Bom = value; OnPropertyChanged(SettingWriteUtf8Bom); }
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            PreserveLineContinuation = GetSettingFromSettingsGroup(group, SettingPreserveLineContinuation, DefaultPreserveLineContinuation);
            IsConvertToTag = GetSettingFromSettingsGroup(group, SettingLineContinuationAsTag, DefaultLineContinuationAsTag);
            ConvertEscapedCharsToTag = GetSettingFromSettingsGroup(group, SettingConvertEscapedCharsToTag, DefaultConvertEscapedCharsToTag);
            ConvertEscapedUnicode = GetSettingFromSettingsGroup(group, SettingConvertEscapedUnicode, DefaultConvertEscapedUnicode);
            WriteUtf8Bom = GetSettingFromSettingsGroup(group, SettingWriteUtf8Bom, DefaultWriteUtf8Bom);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var group = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(group, SettingPreserveLineContinuation, PreserveLineContinuation, DefaultPreserveLineContinuation);
            UpdateSettingInSettingsGroup(group, SettingLineContinuationAsTag, IsConvertToTag, DefaultLineContinuationAsTag);
            UpdateSettingInSettingsGroup(group, SettingConvertEscapedCharsToTag, ConvertEscapedCharsToTag, DefaultConvertEscapedCharsToTag);
            UpdateSettingInSettingsGroup(group, SettingConvertEscapedUnicode, ConvertEscapedUnicode, DefaultConvertEscapedUnicode);
            UpdateSettingInSettingsGroup(group, SettingWriteUtf8Bom, WriteUtf8Bom, DefaultWriteUtf8Bom);
        }

        public override void ResetToDefaults()
        {
            PreserveLineContinuation = DefaultPreserveLineContinuation;
            IsConvertToTag = DefaultLineContinuationAsTag;
            ConvertEscapedCharsToTag = DefaultConvertEscapedCharsToTag;
            ConvertEscapedUnicode = DefaultConvertEscapedUnicode;
            WriteUtf8Bom = DefaultWriteUtf8Bom;
        }
    }
}
