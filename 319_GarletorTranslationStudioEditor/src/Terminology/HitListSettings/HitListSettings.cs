/*
 * Holds the display options for the terminology hit list as one settings group: eight on/off
 * switches and four font settings, for termbase, source, target and field text. Every property
 * reads and writes through the inherited GetSetting lookup, keyed by the string constants below.
 * The boolean getters pass their default straight to GetSetting. The font getters pass none and
 * rely on the GetDefaultValue override, which maps each font id to a copy of a static template.
 * Font setters turn a null assignment back into that same default.
 */
using Garletor.Core.Settings;
using Garletor.TranslationResourcesApi.TB;
using System.Drawing;
using System.Drawing.Drawing2D;
using Garletor.TranslationResourcesApi;

namespace Garletor.TranslationStudio.Editor.Terminology.HitListSettings
{
    public class HitListSettings : SettingsGroup, IHitListSettings
    {
        #region Setting ids

        /// <summary>
        /// Each string is the id handed to GetSetting, so changing one makes its property read and
        /// write under a different id than before.
        /// </summary>
        private const string ShowTermbase_Setting = "ShowTermbase";
        private const string ShowLanguage_Setting = "ShowLanguage";
        private const string ShowTranslation_Setting = "ShowTranslation";
        private const string ExpandFields_Setting = "ExpandFields";
        private const string CompactFields_Setting = "CompactFields";
        private const string ShowTermFields_Setting = "ShowTermFields";
        private const string ShowTranslationFields_Setting = "ShowTranslationFields";
        private const string ShowPlusMinus_Setting = "ShowPlusMinus";

        /// <summary>
        /// Defaults used by the boolean getters when GetSetting is given no other value. Expand and
        /// compact fields are separate switches, on and off by default respectively.
        /// </summary>
        internal const bool ShowTermbase_Default = true;
        internal const bool ShowLanguage_Default = false;
        internal const bool ShowTranslation_Default = true;
        internal const bool ExpandFields_Default = true;
        internal const bool CompactFields_Default = false;
        internal const bool ShowTermFields_Default = true;
        internal const bool ShowTranslationFields_Default = true;
        internal const bool ShowPlusMinus_Default = false;

        #endregion

        #region Properties

        public bool ShowTermbase
        {
            // The getter supplies the default inline and casts the returned setting to bool. The
            // setter passes no default and assigns the setting's Value directly.
            get { return (bool)GetSetting<bool>(ShowTermbase_Setting, ShowTermbase_Default); }
            set { GetSetting<bool>(ShowTermbase_Setting).Value = value; }
        }

        public bool ShowLanguage
        {
            get { return (bool)GetSetting<bool>(ShowLanguage_Setting, ShowLanguage_Default); }
            set { GetSetting<bool>(ShowLanguage_Setting).Value = value; }
        }

        public bool ShowTranslation
        {
            get { return (bool)GetSetting<bool>(ShowTranslation_Setting, ShowTranslation_Default); }
            set { GetSetting<bool>(ShowTranslation_Setting).Value = value; }
        }

        public bool CompactFields
        {
            get { return (bool)GetSetting<bool>(CompactFields_Setting, CompactFields_Default); }
            set { GetSetting<bool>(CompactFields_Setting).Value = value; }
        }

        public bool ExpandFields
        {
            get { return (bool)GetSetting<bool>(ExpandFields_Setting, ExpandFields_Default); }
            set { GetSetting<bool>(ExpandFields_Setting).Value = value; }
        }

        public bool ShowTermFields
        {
            get { return (bool)GetSetting<bool>(ShowTermFields_Setting, ShowTermFields_Default); }
            set { GetSetting<bool>(ShowTermFields_Setting).Value = value; }
        }

        public bool ShowTranslationFields
        {
            get { return (bool)GetSetting<bool>(ShowTranslationFields_Setting, ShowTranslationFields_Default); }
            set { GetSetting<bool>(ShowTranslationFields_Setting).Value = value; }
        }

        public bool ShowPlusMinus
        {
            get { return (bool) GetSetting<bool>(ShowPlusMinus_Setting, ShowPlusMinus_Default); }
            set { GetSetting<bool>(ShowPlusMinus_Setting).Value = value; }
        }

        #endregion

        #region Languages hit list Font settings

        /// <summary>
        /// Font ids have no inline default at their call sites. Their defaults come only from the
        /// matching case in GetDefaultValue.
        /// </summary>
        private const string TermbaseFont_Setting = "Termbase";
        private const string SourceFont_Setting = "Source";
        private const string TargetFont_Setting = "Target";
        private const string FieldFont_Setting = "Field";

        /// <summary>
        /// Returns the result of Copy() on the shared template, so the four static readonly
        /// FontSettings fields are never handed out themselves.
        /// </summary>
        internal static FontSettings GetDefaultTermbaseFontSettings()
        {
            return TermbaseFontSettings.Copy();
        }

        internal static FontSettings GetDefaultSourceFontSettings()
        {
            return SourceFontSettings.Copy();
        }

        internal static FontSettings GetDefaultTargetFontSettings()
        {
            return TargetFontSettings.Copy();
        }

        internal static FontSettings GetDefaultFieldFontSettings()
        {
            return FieldFontSettings.Copy();
        }

        /// <summary>
        /// The first three templates are 8 pt regular Arial, differing only in colour: gray for
        /// termbase, green for source, navy for target. Field text uses 7 pt silver Microsoft Sans
        /// Serif. Style and colour are stored as ints, from the FontStyle value and Color.ToArgb.
        /// </summary>
        private static readonly FontSettings TermbaseFontSettings = 
            new FontSettings("Arial", 8, (int)FontStyle.Regular, Color.Gray.ToArgb());
        private static readonly FontSettings SourceFontSettings = 
            new FontSettings("Arial", 8, (int)FontStyle.Regular, Color.Green.ToArgb());
        private static readonly FontSettings TargetFontSettings = 
            new FontSettings("Arial", 8, (int)FontStyle.Regular, Color.Navy.ToArgb());
        private static readonly FontSettings FieldFontSettings = 
            new FontSettings("Microsoft Sans Serif", 7, (int)FontStyle.Regular, Color.Silver.ToArgb());
        
        /// <summary>
        /// The four font ids map to their template copies. Any other id, including the boolean
        /// ones, falls through to the base implementation.
        /// </summary>
        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case TermbaseFont_Setting:
                    return GetDefaultTermbaseFontSettings();
                    
                case SourceFont_Setting:
                    return GetDefaultSourceFontSettings();
                    
                case TargetFont_Setting:
                    return GetDefaultTargetFontSettings();
                    
                case FieldFont_Setting:
                    return GetDefaultFieldFontSettings();
                    
                default:
                    return base.GetDefaultValue(settingId);
            }
        }

        public FontSettings TermbaseFont
        {
            get { return (FontSettings)GetSetting<FontSettings>(TermbaseFont_Setting); }
            // Assigning null stores a default copy instead. For example, TermbaseFont = null
            // restores gray 8 pt Arial.
            set { GetSetting<FontSettings>(TermbaseFont_Setting).Value = (value ?? GetDefaultTermbaseFontSettings()); }
        }

        public FontSettings SourceFont
        {
            get { return (FontSettings)GetSetting<FontSettings>(SourceFont_Setting); }
            set { GetSetting<FontSettings>(SourceFont_Setting).Value = (value ?? GetDefaultSourceFontSettings()); }
        }

        public FontSettings TargetFont
        {
            get { return (FontSettings)GetSetting<FontSettings>(TargetFont_Setting); }
            set { GetSetting<FontSettings>(TargetFont_Setting).Value = (value ?? GetDefaultTargetFontSettings()); }
        }

        public FontSettings FieldFont
        {
            get { return (FontSettings)GetSetting<FontSettings>(FieldFont_Setting); }
            // On null, the field font falls back to the 7 pt silver template, like the other three
            // fonts.
            set { GetSetting<FontSettings>(FieldFont_Setting).Value = (value ?? GetDefaultFieldFontSettings()); }
        }

        #endregion
    }
}
