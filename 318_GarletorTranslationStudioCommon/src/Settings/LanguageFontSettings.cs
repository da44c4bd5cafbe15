using System.Collections.Generic;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Common.Settings
{
    /// <summary>
    /// The font the editor shows each language in, by language code ("de-DE", or "de" for all German), kept as
    /// one setting a language. The editor's preferences (319) and the file preview read it.
    /// </summary>
    public class LanguageFontSettings : SettingsGroup, ILanguageFontSettings
    {
        private const string LanguageSettingPrefix = "Font_";
        private Dictionary<string, FontName> _languageFonts;

        /// <summary>
        /// The fonts chosen; changes to the dictionary are kept by <see cref="SaveSettings"/>.
        /// </summary>
        public Dictionary<string, FontName> LanguageFonts
        {
            get
            {
                if (_languageFonts == null)
                {
                    _languageFonts = new Dictionary<string, FontName>();
                    foreach (var id in GetSettingIds())
                    {
                        if (id.StartsWith(LanguageSettingPrefix) && GetSetting(id, out string font) && !string.IsNullOrEmpty(font))
                        {
                            _languageFonts[id.Substring(LanguageSettingPrefix.Length)] = new FontName(font);
                        }
                    }
                }
                return _languageFonts;
            }
        }

        public void SaveSettings()
        {
            foreach (var id in new List<string>(GetSettingIds()))
            {
                if (id.StartsWith(LanguageSettingPrefix) && !LanguageFonts.ContainsKey(id.Substring(LanguageSettingPrefix.Length)))
                {
                    RemoveSetting(id);
                }
            }
            foreach (var languageFont in LanguageFonts)
            {
                GetSetting<string>(LanguageSettingPrefix + languageFont.Key).Value = languageFont.Value.Value;
            }
        }

        /// <summary>
        /// Forgets every font chosen, so each language is shown in the editor's own font.
        /// </summary>
        public void ResetDefaults()
        {
            foreach (var id in new List<string>(GetSettingIds()))
            {
                if (id.StartsWith(LanguageSettingPrefix))
                {
                    RemoveSetting(id);
                }
            }
            _languageFonts = null;
        }
    }
}
