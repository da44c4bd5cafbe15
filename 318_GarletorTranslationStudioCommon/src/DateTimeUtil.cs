/*
 * Formats date-times using the current culture's short date pattern, then a single space, then its
 * long time pattern.
 */
using System;
using System.Globalization;

namespace Garletor.TranslationStudio.Common
{
	public static class DateTimeUtil
	{
		public static string GetDefaultDateTimePattern()
		{
			return DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + DateTimeFormatInfo.CurrentInfo.LongTimePattern;
		}
		
		public static string DateTimeToString(DateTime dt)
		{
			return dt.ToString(DateTimeUtil.GetDefaultDateTimePattern());
		}
	}
}
