/*
 * Lists the cultures a term lookup can fall back to for a culture code. The code is resolved
 * through the culture metadata manager. A regional code is swapped for its neutral parent
 * language. The result is that neutral culture followed by the parent's regional variants, leaving
 * out the requested code. GetAlternativeCultureNames runs the same lookup and upper-cases each
 * name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;

namespace Garletor.TranslationStudio.Terminology
{
	internal class AlternativeCultures
	{
		private readonly ICultureMetadataManager _cultureMetadataManager;

		public AlternativeCultures(ICultureMetadataManager cultureMetadataManager)
		{
			_cultureMetadataManager = cultureMetadataManager;
		}

		public List<CultureInfo> GetAlternativeCultures(string cultureCode)
		{
			var results = new List<CultureInfo>();
			if (string.IsNullOrEmpty(cultureCode))
			{
				return results;
			}

			var lang = Language.ToLanguage(LegacyAsyncHelpers.WrapAsyncCode(() => _cultureMetadataManager.GetLanguageAsync(cultureCode)));
			// Example: for "fr-FR" the neutral "fr" culture comes first, then every variant other
			// than "fr-FR". A neutral input yields only its variants, and a null or empty code
			// yields an empty list.
			if (!lang.IsNeutral)
			{
				var neutralCode = GetNeutralCode(cultureCode);
				lang = Language.ToLanguage(LegacyAsyncHelpers.WrapAsyncCode(() => _cultureMetadataManager.GetLanguageAsync(neutralCode)));

				results.Add(lang.CultureInfo);
			}

			foreach (var variant in lang.RegionalVariants)
			{
				if (string.Compare(cultureCode, variant.IsoAbbreviation, StringComparison.OrdinalIgnoreCase) != 0)
				{
					results.Add(variant.CultureInfo);
				}
			}

			return results;
		}

		private string GetNeutralCode(string cultureCode)
		{
			var neutralCode = string.Empty;

			var parts = cultureCode.Split('-');
			if (parts.Length > 1)
			{
				neutralCode = parts[0];
			}

			return neutralCode;
		}

		public List<string> GetAlternativeCultureNames(string cultureCode)
		{
			var results = new List<string>();

			var alternativeCultures = GetAlternativeCultures(cultureCode);
			foreach (var culture in alternativeCultures)
			{
				results.Add(culture.Name.ToUpper());
			}

			return results;
		}
	}
}
