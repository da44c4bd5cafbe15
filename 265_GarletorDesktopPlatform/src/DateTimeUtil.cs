using System;
using System.Globalization;
using System.Linq;

namespace Garletor.Desktop.Platform
{
	/// <summary>
	/// Provides functionality for retrieving DateTime information about the current system.
	/// </summary>
	public static class DateTimeUtil
	{
		/// <summary>
		/// Return the culture from the author's Windows Region settings (language chosen for the region) 
		/// or the invariant culture if this is not available. 
		/// This can be used as an approximation to the author's real locale. 
		/// </summary>
		private static CultureInfo GetSafeWindowsRegionCulture()
		{
			// Falls back to the invariant culture if any date pattern or separator has a character
			// above 127, so formatted dates stay ASCII.
			CultureInfo currentCulture = CultureInfo.CurrentCulture;
			DateTimeFormatInfo dateTimeFormatInfo = currentCulture.DateTimeFormat;

			bool nonAscii = dateTimeFormatInfo.ShortDatePattern.Any(c => c > 127) ||
							dateTimeFormatInfo.LongDatePattern.Any(c => c > 127) ||
							dateTimeFormatInfo.DateSeparator.Any(c => c > 127);

			// Can't use non-ASCII settings
			// This will typically be characters used by one writing system such as the Latin alphabet
			// (or the Cyrillic alphabet) but used by a different language. 
			// For example French formatting used on a Chinese system.
			if (nonAscii)
			{
				return CultureInfo.InvariantCulture;
			}

			return currentCulture;
		}

		/// <summary>
		/// Computed once per process, so later culture changes on the thread are not seen.
		/// </summary>
		public static readonly CultureInfo WindowsRegionCulture = GetSafeWindowsRegionCulture();


		/// <summary>
		/// Gets the date and time pattern built from the short date pattern
		///  and the long time pattern of the Windows region culture
		/// </summary>
		/// <returns>string format </returns>
		public static string GetDefaultDateTimePattern()
		{
			// For en-US this gives "M/d/yyyy h:mm:ss tt".
			return WindowsRegionCulture.DateTimeFormat.ShortDatePattern + " " + WindowsRegionCulture.DateTimeFormat.LongTimePattern;
		}
	
		/// <summary>
		/// Converts the numeric value of the current DateTime object to its equivalent string
		///  representation using the formatting conventions of the current culture
		/// </summary>
		/// <param name="dt"></param>
		/// <returns>string format</returns>
		public static string DateTimeToString(DateTime dt)
		{
			// The pattern is applied with the current culture, so AM and PM designators and any
			// remaining culture-specific symbols still come from the thread culture.
			return dt.ToString(GetDefaultDateTimePattern());
		}
	}
}
