/*
 * Turns an Aspose.Diagram field into display text and into a field name. GetFormattedValue lets
 * the field's type pick one of three injected formatting services, and MapFieldName derives the
 * name from the field's formula text.
 */
using Aspose.Diagram;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser.FieldFormat
{
    internal class FieldFormatService
    {
        private readonly FieldStringService _fieldStringService;
        private readonly FieldNumberService _fieldNumberService;
        private readonly FieldDatetimeService _fieldDatetimeService;

        public FieldFormatService(FieldStringService fieldStringService, FieldNumberService fieldNumberService, FieldDatetimeService fieldDatetimeService)
        {
            _fieldStringService = fieldStringService;
            _fieldNumberService = fieldNumberService;
            _fieldDatetimeService = fieldDatetimeService;
        }

        /// <summary>
        /// Only String, Number and DateTime fields are reformatted. Any other type keeps the raw
        /// Val read first, and every result is then passed through TrimStringForDrarovexDisplay
        /// with 15.
        /// </summary>
        public string GetFormattedValue(Field field)
        {
            var result = field.Value.Val;

            switch (field.Type.Value)
            {
                case TypeFieldValue.String:
                    result = _fieldStringService.GetStringFieldContent(field);
                    break;
                case TypeFieldValue.Number:
                    result = _fieldNumberService.GetFormattedNumberContent(field);
                    break;
                case TypeFieldValue.DateTime:
                    result = _fieldDatetimeService.GetFormattedDateTimeContent(field);
                    break;
            }

            // The fallback value goes through this same call, so no type skips it.
            return result.TrimStringForDrarovexDisplay(15);
        }

        public string MapFieldName(Field field)
        {
            // The formula text loses its trailing parentheses and is lower-cased, so "NOW()"
            // becomes "now".
            string fieldName = field.Value.Ufev.F.TrimEnd(new []{'(', ')'}).ToLowerInvariant();

            // Only "now" is renamed; every other formula keeps its trimmed, lower-cased form. So
            // "NOW()" ends as "currentdate".
            if (fieldName == "now")
            {
                fieldName = "currentdate";
            }

            return fieldName;
        }
    }
}
