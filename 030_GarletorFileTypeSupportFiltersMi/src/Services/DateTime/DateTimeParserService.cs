/*
 * Parses date strings after removing the three characters listed in RemovableCharacters. It tries
 * an exact parse against the given format first and falls back to a general culture-aware parse.
 * TryParse returns whether either attempt succeeded.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DateTime
{
    internal class DateTimeParserService
    {
        private static readonly IReadOnlyList<string> RemovableCharacters = 
            new List<string> {((char)0x200F).ToString(), ((char)0x200E).ToString(), ((char)0x061C).ToString()};

        public bool TryParse(string dateTime, string format, IFormatProvider formatProvider, out System.DateTime result)
        {
            var sanitizedDate = SanitizeDate(dateTime);
            // A null format skips the exact attempt entirely. AllowWhiteSpaces lets surrounding
            // and inner spaces pass in both attempts.
            if (format != null &&
                System.DateTime.TryParseExact(sanitizedDate, format, formatProvider, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out result))
            {
                return true;
            }

            // Reached when the exact parse fails or no format is given. On failure TryParse leaves
            // result as DateTime.MinValue.
            if (System.DateTime.TryParse(sanitizedDate, formatProvider, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out result))
            {
                return true;
            }

            return false;
        }

        private static string SanitizeDate(string date)
        {
            var sanitisedDate = date;
            foreach (var removableCharacter in RemovableCharacters)
            {
                // Replace removes every occurrence of each character, wherever it sits in the
                // string. The dateTime argument must not be null.
                sanitisedDate = sanitisedDate.Replace(removableCharacter, string.Empty);
            }

            return sanitisedDate;
        }
    }
}
