using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// Source content related global settings group.
    /// </summary>
    public class SourceContentSettings : SettingsGroup
    {
        #region Public Settings

        private const string AllowSourceEditingSetting = "AllowSourceEditing";

        /// <summary>
        /// Allow editing the source file.
        /// </summary>
        public bool AllowSourceEditing
        {
            // Each getter passes false as the fallback and casts the result to bool. Each setter
            // fetches the same id without one, so the getter and setter of a property must always
            // share their id constant.
            get { return (bool)GetSetting<bool>(AllowSourceEditingSetting, false); }
            set { GetSetting<bool>(AllowSourceEditingSetting).Value = value; }
        }

        private const string AllowMergeAcrossParagraphsSetting = "AllowMergeAcrossParagraphs";

        /// <summary>
        /// Indicates whether target segments are allowed to be merged across paragraph units.
        /// </summary>
        public bool AllowMergeAcrossParagraphs
        {
            get { return (bool)GetSetting<bool>(AllowMergeAcrossParagraphsSetting, false); }
            set { GetSetting<bool>(AllowMergeAcrossParagraphsSetting).Value = value; }
        }

        /// <summary>
        /// Enabling this changes how source text is split into tokens, so it affects any step that
        /// depends on word boundaries.
        /// </summary>
        private const string EnableIcuTokenizationSetting = "EnableIcuTokenization";

        /// <summary>
        /// Use the word-breaking ICU rules when tokenizing source text.
        /// </summary>
        public bool EnableIcuTokenization
        {
            get { return (bool)GetSetting<bool>(EnableIcuTokenizationSetting, false); }
            set { GetSetting<bool>(EnableIcuTokenizationSetting).Value = value; }
        }

        #endregion
    }
}
