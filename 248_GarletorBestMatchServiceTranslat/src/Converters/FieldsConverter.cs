/*
 * Flattens translation-memory field values into name-plus-string-list records for two API client
 * models: feedback Field objects and DotnetTranslationModels FieldValue objects. Both methods
 * apply the same type checks to single and multiple string, date-time, single and multiple
 * picklist, and integer values, turning every value into strings. They differ only in the output
 * type, and a null input yields an empty list.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels;
using Garletor.LanguagePlatform.TranslationMemory;
using System.Collections.Generic;
using System.Linq;
using DotnetTranslationModels = Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels;
using Field = Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationUnitsModels.Field;

namespace Garletor.BestMatchService.TranslationProvider.Converters
{
    public class FieldsConverter : IFieldsConverter
    {
       /// <summary>
       /// Output keeps the input order, with one entry per field value.
       /// </summary>
       public ICollection<Field> FromCoreTmFieldsToApiClientFeedbackFields(FieldValues studioFields)
        {
            if (studioFields == null)
            {
                return new List<Field>();
            }
            var cloudFields = new List<Field>();
            foreach (var f in studioFields)
            {
                Field field = null;
                if (f is SingleStringFieldValue singleStringFieldValue)
                {
                    field = new Field()
                    {
                        FieldName = singleStringFieldValue.Name,
                        Values = new List<string>() { singleStringFieldValue.Value }
                    };
                }
                else if (f is MultipleStringFieldValue multipleStringFieldValue)
                {
                    // The multiple-string values are assigned directly from the source, not
                    // rebuilt into a new list here.
                    field = new Field()
                    {
                        FieldName = multipleStringFieldValue.Name,
                        Values = multipleStringFieldValue.Values
                    };
                }
                else if (f is DateTimeFieldValue dateTimeFieldValue)
                {
                    // Dates are formatted with the invariant culture, so the text does not change
                    // with the machine's regional settings; integers below use plain ToString().
                    field = new Field()
                    {
                        FieldName = dateTimeFieldValue.Name,
                        Values = new List<string>() { dateTimeFieldValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) }
                    };
                }
                else if (f is SinglePicklistFieldValue singlePicklistFieldValue)
                {
                    // Picklist values are sent by item Name: one name for a single picklist, one
                    // per item for a multiple picklist.
                    field = new Field()
                    {
                        FieldName = singlePicklistFieldValue.Name,
                        Values = new List<string>() { singlePicklistFieldValue.Value.Name }
                    };
                }
                else if (f is MultiplePicklistFieldValue multiplePicklistFieldValue)
                {
                    field = new Field()
                    {
                        FieldName = multiplePicklistFieldValue.Name,
                        Values = multiplePicklistFieldValue.Values
                        .Select(pi => pi.Name
                            ).ToList()
                    };
                }
                else if (f is IntFieldValue intFieldValue)
                {
                    field = new Field()
                    {
                        FieldName = intFieldValue.Name,
                        Values = new List<string>() { intFieldValue.Value.ToString() }
                    };
                }
                // Added after all type checks, so a value matching no branch still takes a slot,
                // as a null entry.
                cloudFields.Add(field);

            }

            return cloudFields;
        }

        /// <summary>
        /// Same mapping as FromCoreTmFieldsToApiClientFeedbackFields but producing the translation
        /// model's FieldValue; a change to one method's branches needs the same change in the other
        /// to keep both outputs alike.
        /// </summary>
        public ICollection<DotnetTranslationModels.FieldValue> ConvertCoreTmToDotnetTranslationModelFieldValues(FieldValues studioFields)
        {
            if (studioFields == null)
            {
                return new List<DotnetTranslationModels.FieldValue>();
            }
            var cloudFields = new List<DotnetTranslationModels.FieldValue>();
            foreach (var f in studioFields)
            {
                DotnetTranslationModels.FieldValue field = null;
                if (f is SingleStringFieldValue singleStringFieldValue)
                {
                    field = new DotnetTranslationModels.FieldValue()
                    {
                        FieldName = singleStringFieldValue.Name,
                        Values = new List<string>() { singleStringFieldValue.Value }
                    };
                }
                else if (f is MultipleStringFieldValue multipleStringFieldValue)
                {
                    field = new DotnetTranslationModels.FieldValue()
                    {
                        FieldName = multipleStringFieldValue.Name,
                        Values = multipleStringFieldValue.Values
                    };
                }
                else if (f is DateTimeFieldValue dateTimeFieldValue)
                {
                    // Invariant-culture formatting, as in the feedback mapping, keeps the date
                    // text the same on every machine.
                    field = new DotnetTranslationModels.FieldValue()
                    {
                        FieldName = dateTimeFieldValue.Name,
                        Values = new List<string>() { dateTimeFieldValue.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) }
                    };
                }
                else if (f is SinglePicklistFieldValue singlePicklistFieldValue)
                {
                    field = new DotnetTranslationModels.FieldValue()
                    {
                        FieldName = singlePicklistFieldValue.Name,
                        Values = new List<string>() { singlePicklistFieldValue.Value.Name }
                    };
                }
                else if (f is MultiplePicklistFieldValue multiplePicklistFieldValue)
                {
                    // Each picklist item contributes its Name, so an empty multiple picklist gives
                    // an empty Values list.
                    field = new DotnetTranslationModels.FieldValue()
                    {
                        FieldName = multiplePicklistFieldValue.Name,
                        Values = multiplePicklistFieldValue.Values
                        .Select(pi => pi.Name
                            ).ToList()
                    };
                }
                else if (f is IntFieldValue intFieldValue)
                {
                    field = new DotnetTranslationModels.FieldValue()
                    {
                        FieldName = intFieldValue.Name,
                        Values = new List<string>() { intFieldValue.Value.ToString() }
                    };
                }
                // A null entry is appended when no branch matched, keeping the output count equal
                // to the input count.
                cloudFields.Add(field);
            }

            return cloudFields;
        }
    }
}
