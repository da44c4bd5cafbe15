using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.Core.LanguageProcessing.Tokenization.Transducer
{
	/// <summary>
	/// Works out the date and time recognizer resources of a language from date/time patterns (.NET custom
	/// format strings): each pattern is classed as a short or long date or time, and each class that has
	/// patterns gives one resource.
	/// </summary>
	public static class DateTimePatternComputer
	{
		private static readonly (DateTimePatternType Type, LanguageResourceType Resource)[] Resources =
		{
			(DateTimePatternType.ShortDate, LanguageResourceType.ShortDateFormats),
			(DateTimePatternType.LongDate, LanguageResourceType.LongDateFormats),
			(DateTimePatternType.ShortTime, LanguageResourceType.ShortTimeFormatsFST),
			(DateTimePatternType.LongTime, LanguageResourceType.LongTimeFormatsFST)
		};

		/// <summary>
		/// The resources for a culture: from the given patterns alone with <paramref name="customOnly"/>,
		/// else from those and the culture's own short and long date and time patterns. Each entry holds
		/// the resource's type (twice: for its recognizer and for its pattern list), its recognizer and its
		/// patterns. Patterns of no known kind are left out.
		/// </summary>
		public static List<(LanguageResourceType, FST, LanguageResourceType, DateTimeFSTEx)> GetDateTimeLanguageResources(
			CultureInfo culture, Garletor.Core.Globalization.LanguageMetadata.LanguageMetadata languageMetadata,
			List<string> customPatterns, bool customOnly)
		{
			List<string> patterns = new List<string>();
			if (customPatterns != null)
				patterns.AddRange(customPatterns);
			if (!customOnly)
			{
				DateTimeFormatInfo format = languageMetadata?.DateTimeFormat ?? culture.DateTimeFormat;
				foreach (char kind in new[] { 'd', 'D', 't', 'T' })
					patterns.AddRange(format.GetAllDateTimePatterns(kind));
			}

			List<(LanguageResourceType, FST, LanguageResourceType, DateTimeFSTEx)> result = new List<(LanguageResourceType, FST, LanguageResourceType, DateTimeFSTEx)>();
			foreach (var resource in Resources)
			{
				List<string> ofKind = patterns.Where(p => p != null && ClassifyPattern(p) == resource.Type).Distinct().ToList();
				if (ofKind.Count == 0)
					continue;
				result.Add((resource.Resource, new FST(ofKind), resource.Resource, new DateTimeFSTEx { Patterns = ofKind }));
			}
			return result;
		}

		/// <summary>
		/// The kind of a pattern: a date (day, month or year fields) or a time (hour, minute or second
		/// fields), long when it names the month or the day of the week (dates) or has seconds (times).
		/// A pattern with both, or neither, is Unknown. Quoted and escaped text is not looked at.
		/// </summary>
		public static DateTimePatternType ClassifyPattern(string pattern)
		{
			string fields = Fields(pattern ?? string.Empty);
			bool date = fields.IndexOfAny(new[] { 'd', 'M', 'y' }) >= 0;
			bool time = fields.IndexOfAny(new[] { 'h', 'H', 'm', 's' }) >= 0;
			if (date == time)
				return DateTimePatternType.Unknown;
			if (date)
				return fields.Contains("MMM") || fields.Contains("ddd") ? DateTimePatternType.LongDate : DateTimePatternType.ShortDate;
			return fields.Contains("s") ? DateTimePatternType.LongTime : DateTimePatternType.ShortTime;
		}

		/// <summary>
		/// The pattern without its quoted ('...' or "...") and escaped (\x) text.
		/// </summary>
		private static string Fields(string pattern)
		{
			StringBuilder sb = new StringBuilder();
			char quote = '\0';
			for (int i = 0; i < pattern.Length; i++)
			{
				char c = pattern[i];
				if (quote != '\0')
				{
					if (c == quote)
						quote = '\0';
					continue;
				}
				if (c == '\'' || c == '"')
					quote = c;
				else if (c == '\\')
					i++;
				else
					sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
