/*
 * Converts between nullable DateTime values and strings. Dates are written as UTC with a fixed
 * invariant pattern such as 2024-03-05T14:07:09Z, and strings are read with the current culture.
 */
using System;
using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DateTime
{
    internal class DateTimeProcessorService
    {
        private const string UtcDateTimeFormat = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'";

        public string ConvertToUtcDateTimeRepresentation(System.DateTime? date)
        {
            if (!date.HasValue)
            {
                return string.Empty;
            }

            var result = date.Value;
            // A Utc value is unchanged, while Local and Unspecified values are shifted by the
            // local offset.
            result = result.ToUniversalTime();
            
            return result.ToString(UtcDateTimeFormat, CultureInfo.InvariantCulture);
        }

        public System.DateTime? ConvertToDateTime(string dateValue)
        {
            if (System.DateTime.TryParse(dateValue, out var date))
            {
                return date;
            }

            // default for DateTime? is null, so unparsable or null input yields no value.
            return default;
        }
    }
}
