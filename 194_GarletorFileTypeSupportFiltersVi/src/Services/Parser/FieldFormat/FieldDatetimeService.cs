using System;
using System.Globalization;
using Aspose.Diagram;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser.FieldFormat
{
    /// <summary>
    /// Shows a date field (its value a date serial number, or a date as text) with its format picture, whose date and
    /// time places are those of .NET ("AM/PM" being "tt"); without a picture, or with one .NET does not take, as
    /// the source language shows a date and time.
    /// </summary>
    internal class FieldDatetimeService
    {
        private readonly VisioParserContext _parserContext;

        public FieldDatetimeService(VisioParserContext parserContext)
        {
            _parserContext = parserContext;
        }

        public string GetFormattedDateTimeContent(Field field)
        {
            var value = field.Value.Val;
            DateTime date;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var serial) && serial > -657435 && serial < 2958466)
            {
                date = DateTime.FromOADate(serial);
            }
            else if (!DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                return value;
            }

            var culture = _parserContext.SourceLanguage?.CultureInfo ?? CultureInfo.InvariantCulture;
            var picture = field.Format.Value.GetFieldPicture()
                .Replace("AM/PM", "tt")
                .Replace("am/pm", "tt");
            if (picture.Length == 0)
            {
                return date.ToString("g", culture);
            }

            try
            {
                return date.ToString(picture, culture);
            }
            catch (FormatException)
            {
                return date.ToString("g", culture);
            }
        }
    }
}
