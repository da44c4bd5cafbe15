/*
 * Builds, for one culture, an ordered list of time format specifiers: 12- and 24-hour hours,
 * minutes and seconds, each with a range description. The two AM/PM entries are appended only when
 * the culture yields a non-empty designator for the current time. The list therefore holds eight
 * entries, or ten with AM/PM. It is fixed after construction and exposed only through enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.TranslationMemoryManager.LanguageResources.Model
{
	public class TimeFormatSpecifiers : IEnumerable<DateTimeFormatSpecifier>, IEnumerable
	{
		private readonly List<DateTimeFormatSpecifier> _specifiers;

		public TimeFormatSpecifiers(System.Globalization.CultureInfo culture)
		{
			DateTime now = DateTime.Now;
			_specifiers = new List<DateTimeFormatSpecifier>
			{
				new DateTimeFormatSpecifier
				{
					Type = StringResources.TimeFormatSpecifiersType_Hour,
					Characters = "h",
					Description = "1 - 12"
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.TimeFormatSpecifiersType_Hour,
					Characters = "hh",
					Description = "01 - 12"
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.TimeFormatSpecifiersType_Hour,
					Characters = "H",
					Description = "0 - 23"
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.TimeFormatSpecifiersType_Hour,
					Characters = "HH",
					Description = "00 - 23"
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.TimeFormatSpecifiersType_Minute,
					Characters = "m",
					Description = "0 - 59"
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.TimeFormatSpecifiersType_Minute,
					Characters = "mm",
					Description = "00 - 59"
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.TimeFormatSpecifiersType_Seconds,
					Characters = "s",
					Description = "0 - 59"
				},
				new DateTimeFormatSpecifier
				{
					Type = StringResources.TimeFormatSpecifiersType_Seconds,
					Characters = "ss",
					Description = "00 - 59"
				}
			};
			// Cultures whose designator formats as empty get no t or tt entries at all.
			string amPmDesignator = now.ToString("tt", culture);
			if (!string.IsNullOrEmpty(amPmDesignator))
			{
				// AddRange places the designator entries after the seconds entries, keeping the
				// groups in display order.
				_specifiers.AddRange(new DateTimeFormatSpecifier[2]
				{
					new DateTimeFormatSpecifier
					{
						Type = StringResources.TimeFormatSpecifiersType_AMPM,
						Characters = "t",
						Description = now.ToString(" t", culture).Trim()
					},
					new DateTimeFormatSpecifier
					{
						Type = StringResources.TimeFormatSpecifiersType_AMPM,
						Characters = "tt",
						Description = amPmDesignator
					}
				});
			}
		}

		/// <summary>
		/// Enumerates entries in insertion order from the constructor-built list.
		/// </summary>
		public IEnumerator<DateTimeFormatSpecifier> GetEnumerator()
		{
			return _specifiers.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
