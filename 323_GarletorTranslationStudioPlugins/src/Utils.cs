using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
	/// <summary>
	/// Helpers of the AnyTM wrappers: the inner provider's URI behind an "anytm." URI, the placeholder results
	/// given when no inner language direction fits, and the cultures a language pair stands for.
	/// </summary>
	internal static class Utils
	{
		private const string AnyTmSchemePrefix = "anytm.";

		/// <summary>
		/// The URI without its "anytm." prefix (any case): "anytm.sdltm.file:///C:/a.sdltm" gives
		/// "sdltm.file:///C:/a.sdltm". A URI without the prefix is given back unchanged.
		/// </summary>
		public static Uri GetInnerProviderUri(Uri translationProviderUri)
		{
			string uri = translationProviderUri.OriginalString;
			return uri.StartsWith(AnyTmSchemePrefix, StringComparison.InvariantCultureIgnoreCase)
				? new Uri(uri.Substring(AnyTmSchemePrefix.Length))
				: translationProviderUri;
		}

		/// <summary>
		/// One result a unit: none of them was stored, as no language direction of the wrapped provider takes them.
		/// </summary>
		public static ImportResult[] CreateFakeImportResult(TranslationUnit[] translationUnits)
		{
			return translationUnits.Select(tu => new ImportResult(LanguagePlatform.TranslationMemory.Action.Discard)).ToArray();
		}

		/// <summary>
		/// Results without matches for the segment (null for a text search).
		/// </summary>
		public static SearchResults CreateFakeSegmentSearchResult(Segment segment)
		{
			return new SearchResults { SourceSegment = segment };
		}

		/// <summary>
		/// Segment and subsegment results without matches, one a segment.
		/// </summary>
		public static SegmentAndSubsegmentSearchResults[] CreateFakeSegmentSearchResult(Segment[] segments)
		{
			return segments.Select(segment => new SegmentAndSubsegmentSearchResults(CreateFakeSegmentSearchResult(segment), null)).ToArray();
		}

		public static SegmentAndSubsegmentSearchResults[] CreateFakeSearchResults(Segment[] segments)
		{
			return CreateFakeSegmentSearchResult(segments);
		}

		public static SegmentAndSubsegmentSearchResults[] CreateFakeSearchResults(TranslationUnit[] translationUnits)
		{
			return CreateFakeSegmentSearchResult(translationUnits.Select(tu => tu?.SourceSegment).ToArray());
		}

		/// <summary>
		/// The language the unit's source segment is in, when it names one; null when there is no unit, no source
		/// segment or no culture (the invariant one), so that the caller takes its own source language.
		/// </summary>
		public static CultureInfo GetCurrentSegmentSourceLanguage(TranslationUnit tu, bool isUpdate)
		{
			CultureInfo culture = tu?.SourceSegment?.Culture;
			return culture == null || string.IsNullOrEmpty(culture.Name) ? null : culture;
		}

		/// <summary>
		/// The specific cultures a culture stands for: a specific culture gives itself, a neutral one (en) its
		/// specific cultures (en-US, en-GB, ...).
		/// </summary>
		public static IEnumerable<CultureInfo> GetSpecificCultures(CultureInfo culture)
		{
			if (!culture.IsNeutralCulture)
			{
				return new[] { culture };
			}
			return CultureInfo.GetCultures(CultureTypes.SpecificCultures)
				.Where(specific => culture.Equals(specific.GetRegionNeutralCulture()))
				.ToArray();
		}
	}
}
