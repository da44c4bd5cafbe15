/*
 * Opens the currency format dialog for a currency-format entry, seeded with the entry bundle's
 * formats and the culture's default formats. When the user confirms, the edited list is compared
 * in order with the defaults using CurrencyFormatComparer. If they match, the bundle's formats are
 * cleared to null. Otherwise the edited list is stored and sent as JSON to TriggerTrackEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.TranslationMemoryManager.Dialogs;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
    public class CurrencyFormatsLanguageResourceEditor : AbstractLanguageResourceEditor
    {
        public CurrencyFormatsLanguageResourceEditor(LanguageResourceBundle languageResourceBundle)
            : base(languageResourceBundle)
        {
        }

        #region ILanguageResourceEditor Members

        public override void Edit(LanguageResourceEntry languageResourceEntry)
        {
            if (languageResourceEntry.LanguageResourceType != LanguageResourceType.CurrencyFormats)
            {
                throw new ArgumentException("CurrencyFormatsLanguageResourceEditor does not support language resource type; " +
                                            languageResourceEntry.LanguageResourceType);
            }

            // Get reference to default language resources to see if currency formats have been changed from their default
            var defaultLanguageResourceProvider = new DefaultLanguageResourceProvider();
            var originalLanguageResourceBundle = languageResourceEntry.LanguageResourceBundle;
            // The defaults come from the entry's language culture, not from the bundle passed to
            // the constructor.
            var defaultLanguageResources = defaultLanguageResourceProvider.GetDefaultLanguageResources(languageResourceEntry.Language.CultureInfo);

            var currencyFormatsEditorDialog = new CurrencyFormatsEditorDialog()
            {
                Formats = originalLanguageResourceBundle.CurrencyFormats,
                DefaultFormats = defaultLanguageResources.CurrencyFormats
            };

            if (currencyFormatsEditorDialog.ShowDialog() == true)
            {
                // Despite its name, areChanged is true when the edited list equals the defaults
                // element by element and in the same order.
                bool areChanged = AreSeparatorsEqual(currencyFormatsEditorDialog.Formats, defaultLanguageResources.CurrencyFormats);
                // Formats that match the defaults are stored as null. A null list from the dialog
                // also ends up stored as null, because AreSeparatorsEqual returns false for it and
                // the dialog's null is assigned directly.
                originalLanguageResourceBundle.CurrencyFormats = (areChanged) ? null : currencyFormatsEditorDialog.Formats;

                // This sends information to context analytics
                if (areChanged == false)
                {
                    var serializerSettings = new JsonSerializerSettings();
                    // If Formats is null, SerializeObject yields the text "null", and that text is
                    // what gets tracked.
                    var resourceValues = JsonConvert.SerializeObject(currencyFormatsEditorDialog.Formats, serializerSettings);
                    TriggerTrackEvent(languageResourceEntry.LanguageResourceType, resourceValues);
                }
            }
        }

        /// <summary>
        /// Order matters here: the same formats in a different order count as unequal. A null b is
        /// treated as empty, so a non-empty a compared with null defaults is unequal.
        /// </summary>
        private static bool AreSeparatorsEqual(List<Garletor.LanguagePlatform.Core.Tokenization.CurrencyFormat> a, List<Garletor.LanguagePlatform.Core.Tokenization.CurrencyFormat> b)
        {
            if (a == null)
            {
                return false;
            }

            return a.SequenceEqual(b ?? Enumerable.Empty<CurrencyFormat>(), new CurrencyFormatComparer());
        }
        #endregion
    }
}
