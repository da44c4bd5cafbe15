/*
 * Lets the user edit a language resource bundle's measurement unit definitions in a modal dialog
 * that shows the bundle's current units next to the default units for the entry's culture. When
 * the dialog is accepted, the edited units are compared with those defaults. A match sets the
 * bundle's units to null. A difference stores the edited dictionary and passes its unit keys, as
 * JSON, to TriggerTrackEvent.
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
    /// <summary>
    /// Language resource editor for measurement units
    /// </summary>
    public class MeasurementUnitsResourceEditor : AbstractLanguageResourceEditor
    {
        public MeasurementUnitsResourceEditor(LanguageResourceBundle languageResourceBundle)
            : base(languageResourceBundle)
        {
        }

        /// <summary>
        /// Edits <see cref="LanguageResourceType.MeasurementUnits"/> targeting the specified <paramref name="languageResourceEntry"/>
        /// </summary>
        /// <param name="languageResourceEntry">The <see cref="LanguageResourceEntry"/> that will be edited</param>
        /// <exception cref="ArgumentException">Thrown if the specified <paramref name="languageResourceEntry"/> does not represent <see cref="LanguageResourceType.MeasurementUnits"/></exception>
        public override void Edit(LanguageResourceEntry languageResourceEntry)
        {
            // Only measurement unit entries are handled, and any other resource type is rejected
            // before the dialog is built.
            if (languageResourceEntry.LanguageResourceType != LanguageResourceType.MeasurementUnits)
            {
                throw new ArgumentException("MeasurementUnitsResourceEditor does not support language resource type; "
                                            + languageResourceEntry.LanguageResourceType);
            }

            var defaultProvider = new DefaultLanguageResourceProvider();

            var languageResourceBundle = languageResourceEntry.LanguageResourceBundle;
            // The defaults are looked up for the entry language's culture, so the comparison after
            // the dialog is made against that culture's unit set.
            var defaultLanguageResourceBundle =
                defaultProvider.GetDefaultLanguageResources(languageResourceEntry.Language.CultureInfo);
            var measurementUnitsEditorDialog = new MeasurementUnitsEditorDialog
            {
                Units = languageResourceBundle.MeasurementUnits,
                DefaultUnits = defaultLanguageResourceBundle.MeasurementUnits
            };
            // A null or false dialog result leaves the bundle untouched.
            if (measurementUnitsEditorDialog.ShowDialog().GetValueOrDefault())
            {
                var areEqual = AreMeasurementUnitsEqual(measurementUnitsEditorDialog.Units,
                    defaultLanguageResourceBundle.MeasurementUnits);
                // Units identical to the defaults are stored as null rather than as a copy of the
                // defaults.
                languageResourceBundle.MeasurementUnits = areEqual ? null : measurementUnitsEditorDialog.Units;

                if (!areEqual)
                {
                    var serializerSettings = new JsonSerializerSettings();
                    // Only the unit keys are serialized for the tracking event, not their
                    // definitions.
                    var jsonString = JsonConvert.SerializeObject(measurementUnitsEditorDialog.Units.Keys, serializerSettings);
                    TriggerTrackEvent(languageResourceEntry.LanguageResourceType, jsonString);
                }
            }
        }

        /// <summary>
        /// Both dictionaries are sorted by key and their (key, unit, category) tuples are compared
        /// pairwise, so insertion order does not matter. For example, {m, km} and {km, m} with the
        /// same unit and category for each key are equal, while an extra key or a different
        /// category makes them unequal. A null definition contributes a null unit and a null
        /// category.
        /// </summary>
        private bool AreMeasurementUnitsEqual(Dictionary<string, CustomUnitDefinition> a, Dictionary<string, CustomUnitDefinition> b)
        {
            return a.OrderBy(kvp => kvp.Key)
                .Select(kvp => (kvp.Key, kvp.Value?.Unit, kvp.Value?.CategoryName))
                .SequenceEqual(b.OrderBy(kvp => kvp.Key).Select(kvp => (kvp.Key, kvp.Value?.Unit, kvp.Value?.CategoryName)));
        }
    }
}
