/*
 * Filters a language combo box down to the languages auto-suggest supports. After AddLanguages
 * fills it, entries whose base language code is on the excluded list are removed, while entries
 * with no Language are kept.
 */
using System;
using Garletor.Platform.UI;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    static class AutoSuggestLanguages
    {
        public static void SetupLanguagesComboBox(FlagsComboBox combo)
        {
            combo.AddLanguages();

            // The loop runs backwards so that RemoveAt never shifts an index that has not yet been
            // visited.
            for (int i = combo.Items.Count - 1; i >= 0; i--)
            {
                Language language = (combo.Items[i] as FlagsComboBox.FlagsComboBoxItem).Language;

                if (language != null && !IsSupported(language.IsoAbbreviation))
                {
                    combo.Items.RemoveAt(i);
                }
            }
        }

        public static bool IsSupported(string langIsoCode)
        {
            string langIsoShortCode = ExcludeCountry(langIsoCode);
            return Array.IndexOf(_UnsupportedLangs, langIsoShortCode) == -1;
        }

        private static string ExcludeCountry(string isoCode)
        {
            // The country part is cut at the first hyphen and the result is lowercased. For
            // example, "zh-TW" becomes "zh" and is unsupported, "JA" becomes "ja" and is
            // unsupported, and "de-DE" becomes "de" and is kept.
            int index = isoCode.IndexOf('-');
            string shortIso = (index != -1) ? isoCode.Substring(0, index) : isoCode;
            return shortIso.ToLower();
        }

        private static readonly string[] _UnsupportedLangs = new string[] {"ja", "zh", "ko"};
    }
}
