/*
 * Splits one merged list of date or time format strings into per-resource-type pattern sets for a
 * culture. The split comes from DateTimePatternComputer, using the culture's language metadata.
 * Each set has its "NULL" entries removed, and sets left empty are stored as null. Callers read a
 * set through the indexer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.Core.Globalization.LanguageMetadata;
using Garletor.Core.LanguageProcessing;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.Core.LanguageProcessing.Tokenization.Transducer;
using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	internal class SplitDateTimeFSTEx
	{
		private readonly IDictionary<LanguageResourceType, DateTimeFSTEx> _values;

		public SplitDateTimeFSTEx(List<string> merged, CultureInfo cultureInfo)
		{
			var languageMetadata = Core.Globalization.LanguageRegistry.LanguageRegistryApi.Instance.GetLanguageMetadata(new[] { cultureInfo.Name })[0];
			// A null or empty list skips the pattern computation, so every indexer lookup then
			// returns null.
			_values = merged?.Count > 0
				? DateTimePatternComputer.GetDateTimeLanguageResources(cultureInfo, languageMetadata, merged, true)
					.ToDictionary(t => t.Item3, t => CleanValue(t.Item4))
				: new Dictionary<LanguageResourceType, DateTimeFSTEx>();
		}

		/// <summary>
		/// A type that is missing from the map gives null rather than throwing.
		/// </summary>
		public DateTimeFSTEx this[LanguageResourceType type] => !_values.TryGetValue(type, out var result) ? null : result;

		private static DateTimeFSTEx CleanValue(DateTimeFSTEx value)
		{
			// Drops "NULL" placeholder patterns, ignoring case, so a set holding only placeholders
			// counts as empty below.
			value?.Patterns?.RemoveAll(p => p.Equals("NULL", StringComparison.OrdinalIgnoreCase));
			return value?.Patterns?.Count > 0 ? value : null;
		}
	}
}
