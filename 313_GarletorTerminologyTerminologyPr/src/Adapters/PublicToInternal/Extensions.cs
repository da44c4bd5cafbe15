/*
 * Converts public Core terminology types into the internal TranslationResourcesApi.TB types.
 * Languages are wrapped in a live adapter. Filter definitions, definitions, descriptive fields,
 * definition languages, operation results and create-termbase requests are copied property by
 * property into new internal objects. Every converter returns null for a null input, so calls can
 * be chained without checks. The definition and request converters reuse the descriptive-field and
 * definition-language converters for their element lists.
 */
using System.Linq;

namespace Garletor.Terminology.TerminologyProvider.Core.Adapters.PublicToInternal
{
    using Garletor.TranslationResourcesApi.TB;

    internal static class Extensions
    {
        /// <summary>
        /// The language is wrapped rather than copied, so later reads of Name and Locale reflect
        /// the public object's current values.
        /// </summary>
        public static ILanguage ToInternalLanguage(this Core.ILanguage language)
        {
            if (language == null)
            {
                return null;
            }

            return new LanguageAdapter(language);
        }

        public static FilterDefinition ToInternalFilterDefinition(this Core.FilterDefinition filterDefinition)
        {
            if (filterDefinition == null)
            {
                return null;
            }

            return new FilterDefinition
            {
                ID = filterDefinition.ID,
                Name = filterDefinition.Name
            };
        }

        public static Definition ToInternalDefinition(this Core.Definition publicDefinition)
        {
            if (publicDefinition == null)
            {
                return null;
            }

            // A null Fields or Languages collection gives a null list to the Definition
            // constructor, not an empty one. A null element inside a collection becomes a null
            // entry in the list.
            var fields = publicDefinition.Fields?.Select(d => d.ToInternalDescriptiveField()).ToList();
            var languages = publicDefinition.Languages?.Select(l => l.ToInternalDefinitionLanguage()).ToList();
            return new Definition(fields, languages);
        }

        public static DescriptiveField ToInternalDescriptiveField(this Core.DescriptiveField publicDescriptiveField)
        {
            if (publicDescriptiveField == null)
            {
                return null;
            }

            // Level and Type are plain enum casts, so values carry over by their underlying
            // number, not by name. A number with no matching internal member still converts
            // without error.
            return new DescriptiveField
            {
                Label = publicDescriptiveField.Label,
                Level = (FieldLevel)publicDescriptiveField.Level,
                Mandatory = publicDescriptiveField.Mandatory,
                Multiple = publicDescriptiveField.Multiple,
                PickListValues = publicDescriptiveField.PickListValues,
                ShowInUI = publicDescriptiveField.ShowInUI,
                Type = (FieldType)publicDescriptiveField.Type
            };
        }

        public static DefinitionLanguage ToInternalDefinitionLanguage(this Core.DefinitionLanguage publicDefinitionLanguage)
        {
            if (publicDefinitionLanguage == null)
            {
                return null;
            }

            return new DefinitionLanguage
            {
                IsBidirectional = publicDefinitionLanguage.IsBidirectional,
                Locale = publicDefinitionLanguage.Locale,
                Name = publicDefinitionLanguage.Name,
                TargetOnly = publicDefinitionLanguage.TargetOnly
            };
        }

        public static OperationResult ToInternalOperationResult(this Core.OperationResult publicOperationResult)
        {
            if (publicOperationResult == null)
            {
                return null;
            }

            return new OperationResult
            {
                Success = publicOperationResult.Success,
                Error = publicOperationResult.Error
            };
        }

        public static CreateTermbaseRequest ToInternalCreateTermbaseRequest(
            this Core.CreateTermbaseRequest publicCreateTermbaseRequest)
        {
            if (publicCreateTermbaseRequest == null)
            {
                return null;
            }

            // Languages goes through ToInternalDefinitionLanguage for each entry, and a null list
            // stays null.
            return new CreateTermbaseRequest
            {
                Name = publicCreateTermbaseRequest.Name,
                Path = publicCreateTermbaseRequest.Path,
                Description = publicCreateTermbaseRequest.Description,
                Languages = publicCreateTermbaseRequest.Languages?.Select(l => l.ToInternalDefinitionLanguage())
                    .ToList()
            };
        }
    }
}
