/*
 * Lets the user edit a language resource bundle's number separator combinations in a modal dialog
 * that shows the current separators next to the default separators for the entry's culture. When
 * the dialog is accepted, the edited list is compared with those defaults. A match sets the
 * bundle's separators to null. A difference stores the edited list and passes the whole list,
 * serialized to JSON, to TriggerTrackEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Garletor.Core.LanguageProcessing.Tokenization;

using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.TranslationMemoryApi;

using Garletor.TranslationStudio.TranslationMemoryManager.Dialogs;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
    public class NumbersLanguageResourceEditor : AbstractLanguageResourceEditor
    {
        public NumbersLanguageResourceEditor(LanguageResourceBundle languageResourceBundle)
            : base(languageResourceBundle)
        {
        }

        /// <summary>
        /// Edits <see cref="LanguageResourceType.Numbers"/> targeting the specified <paramref name="languageResourceEntry"/>
        /// </summary>
        /// <param name="languageResourceEntry">The <see cref="LanguageResourceEntry"/> that will be edited</param>
        /// <exception cref="ArgumentException">Thrown if the specified <paramref name="languageResourceEntry"/> does not represent <see cref="LanguageResourceType.Numbers"/></exception>
        public override void Edit(LanguageResourceEntry languageResourceEntry)
        {
            // Entries of any resource type other than Numbers are rejected before the dialog is
            // built.
            if (languageResourceEntry.LanguageResourceType != LanguageResourceType.Numbers)
            {
                throw new ArgumentException("NumbersLanguageResourceEditor does not support language resource type; "
                                            + languageResourceEntry.LanguageResourceType);
            }

            var defaultProvider = new DefaultLanguageResourceProvider();

            var languageResourceBundle = languageResourceEntry.LanguageResourceBundle;
            var defaultLanguageResourceBundle =
                defaultProvider.GetDefaultLanguageResources(languageResourceEntry.Language.CultureInfo);
            var numberRecognizersEditorDialog = new NumberRecognizersEditorDialog
            {
                Separators = languageResourceBundle.NumbersSeparators,
                DefaultSeparators = defaultLanguageResourceBundle.NumbersSeparators
            };
            // Nothing is written back to the bundle unless the dialog returns true.
            if (numberRecognizersEditorDialog.ShowDialog().GetValueOrDefault())
            {
                var areEqual = AreSeparatorsEqual(numberRecognizersEditorDialog.Separators,
                    defaultLanguageResourceBundle.NumbersSeparators);
                // A list that matches the defaults is stored as null instead of as a duplicate
                // list.
                languageResourceBundle.NumbersSeparators = areEqual ? null : numberRecognizersEditorDialog.Separators;

                if (!areEqual)
                {
                    var serializerSettings = new JsonSerializerSettings();
                    // The full edited separator list is serialized for the tracking event.
                    var jsonString = JsonConvert.SerializeObject(numberRecognizersEditorDialog.Separators, serializerSettings);
                    TriggerTrackEvent(languageResourceEntry.LanguageResourceType, jsonString);
                }
            }
        }

        /// <summary>
        /// The lists are compared position by position using SeparatorCombination's own equality,
        /// so the same combinations in a different order count as different.
        /// </summary>
        private static bool AreSeparatorsEqual(List<SeparatorCombination> a, List<SeparatorCombination> b)
        {
            // A null edited list never counts as equal, even when the defaults are also null.
            if (a == null) return false;
            // Null defaults are treated as an empty list. An empty edited list compared against
            // null defaults is therefore equal, and the bundle gets null.
            return a.SequenceEqual(b ?? Enumerable.Empty<SeparatorCombination>());
        }
    }
}
