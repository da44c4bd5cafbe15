/*
 * Rewrites a date string from the source language's format into the target language's short date
 * pattern, using the language pair of the writer context.
 */
using System;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DateTime
{
    internal class DateTimeConvertorService
    {
        private readonly DocxWriterContext _docxWriterProcessingContext;

        public DateTimeConvertorService(DocxWriterContext docxWriterProcessingContext)
        {
            _docxWriterProcessingContext = docxWriterProcessingContext;
        }

        public virtual string ConvertDateTimeToTargetLanguage(string date)
        {
            var sourceCultureInfo = _docxWriterProcessingContext.SourceLanguage.CultureInfo;
            var targetCultureInfo = _docxWriterProcessingContext.TargetLanguage.CultureInfo;

            // A new CultureInfo is built from the source name so that its calendar can be changed.
            // Each optional calendar of that culture is tried in turn, and the first one under
            // which the string parses produces the result.
            var cultureInfo = new CultureInfo(sourceCultureInfo.Name);
            foreach (var calendar in cultureInfo.OptionalCalendars)
            {
                cultureInfo.DateTimeFormat.Calendar = calendar;
                System.DateTime dateValue;
                if (!System.DateTime.TryParse(date, cultureInfo, DateTimeStyles.None, out dateValue))
                    continue;

                return dateValue.ToString(targetCultureInfo.DateTimeFormat.ShortDatePattern, targetCultureInfo);
            }

            // If the string parses under none of the calendars, it is returned unchanged.
            return date;
        }
    }
}
