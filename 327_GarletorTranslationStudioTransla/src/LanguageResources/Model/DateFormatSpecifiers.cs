/*
 * Builds, for one culture, a fixed ordered list of eleven date format specifiers covering day,
 * month, year and day name, each with a range or sample description. Callers can reach it only by
 * enumerating it. The culture-dependent samples (MMM, MMMM, ddd, dddd) are formatted from the
 * current date during construction. Those texts therefore stay fixed for the object's lifetime and
 * reflect the day it was built.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Model
{
	public class DateFormatSpecifiers : IEnumerable<DateTimeFormatSpecifier>, IEnumerable
	{
		/// <summary>
		/// Filled once in the constructor and never changed or handed out, so enumeration always
		/// sees the same entries.
		/// </summary>
		private readonly List<DateTimeFormatSpecifier> _specifiers;

		public DateFormatSpecifiers(System.Globalization.CultureInfo culture)
		{
			// A single captured instant makes every sample come from the same moment; for example
			// "dddd" gives the full weekday name of that day in the given culture.
			DateTime now = DateTime.Now;
			_specifiers = new List<DateTimeFormatSpecifier>
			{
				new DateTimeFormatSpecifier
				{
					// Type holds a StringResources group label, while Characters holds the literal
					// .NET custom format code that Description illustrates.
					Type = StringResources.DateFormatSpecifiersType_Day,
					Characters = "d",
					Description = "1 - 31"
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.DateFormatSpecifiersType_Day,
					Characters = "dd",
					Description = "01 - 31"
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.DateFormatSpecifiersType_Month,
					Characters = "M",
					Description = "1 - 12"
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.DateFormatSpecifiersType_Month,
					Characters = "MM",
					Description = "01 - 12"
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.DateFormatSpecifiersType_Month,
					Characters = "MMM",
					Description = now.ToString("MMM", culture)
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.DateFormatSpecifiersType_Month,
					Characters = "MMMM",
					Description = now.ToString("MMMM", culture)
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.DateFormatSpecifiersType_Year,
					Characters = "y",
					Description = "1 - 99"
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.DateFormatSpecifiersType_Year,
					Characters = "yy",
					Description = "01 - 99"
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.DateFormatSpecifiersType_Year,
					Characters = "yyyy",
					Description = "2020"
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.DateFormatSpecifiersType_DayName,
					Characters = "ddd",
					Description = now.ToString("ddd", culture)
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.DateFormatSpecifiersType_DayName,
					Characters = "dddd",
					Description = now.ToString("dddd", culture)
				}
			};
		}

		/// <summary>
		/// Yields entries in insertion order, which groups day, month, year and then day-name
		/// specifiers.
		/// </summary>
		public IEnumerator<DateTimeFormatSpecifier> GetEnumerator()
		{
			return _specifiers.GetEnumerator();
		}

		/// <summary>
		/// The non-generic enumerator forwards to the generic one, so both see the same sequence.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
