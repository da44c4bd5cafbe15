using System;
using System.Globalization;

namespace Garletor.TranslationStudio.Api.Common
{
	public static class DateTimeUtil
	{
		/// <summary>
		/// Gets the default DateTime pattern.
		/// </summary>
		public static string GetDefaultDateTimePattern()
		{
			// Built from the current culture, e.g. en-US gives "M/d/yyyy h:mm:ss tt".
			return DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + DateTimeFormatInfo.CurrentInfo.LongTimePattern;
		}

		/// <summary>
		/// Converts a DateTime to its string representation.
		/// </summary>
		public static string DateTimeToString(DateTime dt)
		{
            // The output follows the current thread culture, so the same instant formats
            // differently for each user.
            return dt.ToString(GetDefaultDateTimePattern());
		}
    }
}
