/*
 * Picks, each time Current is read, the creator that turns the field now current in the parser
 * context into a placeholder, resolving it from the container. A missing field, or one with no
 * content, gets NullableFieldPlaceholder. A field whose type section is translatable and whose
 * main name is one of the listed kinds gets FieldPlaceholderWithInstrExtracted. Any other field
 * gets FieldPlaceholderCreator.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.PlaceholderBuilders;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field.Factory
{
    /// <summary>
    /// Chooses how the current field becomes a placeholder: none for a field without markup, one
    /// whose instruction text has parts to translate, or a plain one.
    /// </summary>
    internal class FieldCreatorFactory
    {
        private readonly Container _container;
        private readonly FieldParserContextFactory _fieldParserContextFactory;

        public FieldCreatorFactory(Container container, FieldParserContextFactory fieldParserContextFactory)
        {
            _container = container;
            _fieldParserContextFactory = fieldParserContextFactory;
        }

        public IFieldCreator Current
        {
            get
            {
                var currentField = _fieldParserContextFactory.Context.CurrentField;
                if (currentField == null || currentField.EntireContent.Count == 0)
                {
                    return _container.Resolve<NullableFieldPlaceholder>();
                }

                // Both conditions must hold: a field with a non-translatable type section gets the
                // plain creator even when its name is listed.
                if (!currentField.HasNonTranslatableTypeSection && HasTranslatableInstructionText(_fieldParserContextFactory.Context.CurrentFieldNamesFromInstructionText[FieldNames.MainName]))
                {
                    return _container.Resolve<FieldPlaceholderWithInstrExtracted>();
                }

                return _container.Resolve<FieldPlaceholderCreator>();
            }
        }

        /// <summary>
        /// The field types whose instruction text holds text to translate (see the strategies of
        /// InstrTextUpdateStrategyFactory).
        /// </summary>
        private static bool HasTranslatableInstructionText(string fieldName)
        {
            // A null or empty main name never counts as translatable.
            if (string.IsNullOrEmpty(fieldName))
            {
                return false;
            }

            // The first list is checked with ContainsKey, so its own key comparer decides case;
            // the other lists and "IF" ignore case, so "if" also matches.
            return FieldConstants.FieldsWithTranslatableArgumentAndSwitches.ContainsKey(fieldName) ||
                   FieldConstants.FieldsWithPlaceholderValueTextTakenFromInstructionText.Contains(fieldName, StringComparer.OrdinalIgnoreCase) ||
                   FieldConstants.DocumentPropertiesFields.Contains(fieldName, StringComparer.OrdinalIgnoreCase) ||
                   FieldHelpers.IsUserInformationField(fieldName) || FieldHelpers.IsAskField(fieldName) || FieldHelpers.IsSetField(fieldName) ||
                   string.Equals(fieldName, "IF", StringComparison.OrdinalIgnoreCase);
        }
    }
}
