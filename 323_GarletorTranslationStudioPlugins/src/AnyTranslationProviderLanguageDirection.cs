using System.Globalization;
using System.Linq;

using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
	/// <summary>
	/// One language direction of the wrapped provider offered for another language pair: what goes in is
	/// relabelled with the inner direction's languages, so the inner provider takes it, and the units found come
	/// back relabelled with the pair that was asked for.
	/// </summary>
	public class AnyTranslationProviderLanguageDirection : ITranslationProviderLanguageDirection
	{
		private readonly LanguagePair _languagePair;

		public AnyTranslationProviderLanguageDirection(ITranslationProvider translationProvider,
			ITranslationProviderLanguageDirection languageDirection, LanguagePair languagePair)
		{
			TranslationProvider = translationProvider;
			LanguageDirection = languageDirection;
			_languagePair = languagePair;
		}

		/// <summary>
		/// The AnyTM provider this direction belongs to.
		/// </summary>
		public ITranslationProvider TranslationProvider { get; }

		/// <summary>
		/// The wrapped provider's own direction that does the work.
		/// </summary>
		public ITranslationProviderLanguageDirection LanguageDirection { get; }

		public CultureCode SourceLanguage => _languagePair.SourceCulture;

		public CultureCode TargetLanguage => _languagePair.TargetCulture;

		public bool CanReverseLanguageDirection => LanguageDirection.CanReverseLanguageDirection;

		private CultureInfo InnerSourceLanguage => (CultureInfo)LanguageDirection.SourceLanguage;

		private CultureInfo InnerTargetLanguage => (CultureInfo)LanguageDirection.TargetLanguage;

		public SearchResults SearchSegment(SearchSettings settings, Segment segment)
		{
			return SearchSegments(settings, new[] { segment })[0];
		}

		public SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments)
		{
			return SearchSegmentsMasked(settings, segments, null);
		}

		public SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask)
		{
			segments = ChangeSegmentLanguage(segments, GetSearchLanguage(settings).Name);
			return AdjustSearchResults(LanguageDirection.SearchSegmentsMasked(settings, segments, mask));
		}

		public SearchResults SearchText(SearchSettings settings, string segment)
		{
			return AdjustSearchResults(new[] { LanguageDirection.SearchText(settings, segment) })[0];
		}

		public SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit)
		{
			return SearchTranslationUnitsMasked(settings, new[] { translationUnit }, null)[0];
		}

		public SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits)
		{
			return SearchTranslationUnitsMasked(settings, translationUnits, null);
		}

		public SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask)
		{
			translationUnits = ChangeTranslationUnitLanguages(translationUnits, InnerSourceLanguage, InnerTargetLanguage);
			return AdjustSearchResults(LanguageDirection.SearchTranslationUnitsMasked(settings, translationUnits, mask));
		}

		public ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings)
		{
			return AddTranslationUnitsMasked(new[] { translationUnit }, settings, null)[0];
		}

		public ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings)
		{
			return AddTranslationUnitsMasked(translationUnits, settings, null);
		}

		public ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings)
		{
			return AddOrUpdateTranslationUnitsMasked(translationUnits, previousTranslationHashes, settings, null);
		}

		public ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask)
		{
			return LanguageDirection.AddTranslationUnitsMasked(
				ChangeTranslationUnitLanguages(translationUnits, InnerSourceLanguage, InnerTargetLanguage), settings, mask);
		}

		public ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
		{
			return LanguageDirection.AddOrUpdateTranslationUnitsMasked(
				ChangeTranslationUnitLanguages(translationUnits, InnerSourceLanguage, InnerTargetLanguage), previousTranslationHashes, settings, mask);
		}

		public ImportResult UpdateTranslationUnit(TranslationUnit translationUnit)
		{
			return UpdateTranslationUnits(new[] { translationUnit })[0];
		}

		public ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits)
		{
			return LanguageDirection.UpdateTranslationUnits(
				ChangeTranslationUnitLanguages(translationUnits, InnerSourceLanguage, InnerTargetLanguage));
		}

		/// <summary>
		/// The language the inner direction searches in: its target language for a target concordance search,
		/// its source language otherwise.
		/// </summary>
		protected CultureInfo GetSearchLanguage(SearchSettings settings)
		{
			return settings != null && settings.Mode == SearchMode.TargetConcordanceSearch ? InnerTargetLanguage : InnerSourceLanguage;
		}

		/// <summary>
		/// Relabels the units found (and their proposals) and the searched segments with this direction's pair,
		/// in place; null entries stay null.
		/// </summary>
		protected SearchResults[] AdjustSearchResults(SearchResults[] results)
		{
			if (results == null)
			{
				return null;
			}
			foreach (SearchResults searchResults in results.Where(r => r != null))
			{
				if (searchResults.SourceSegment != null)
				{
					searchResults.SourceSegment = ChangeSegmentLanguage(searchResults.SourceSegment, GetSegmentLanguage(searchResults.SourceSegment).Name);
				}
				foreach (SearchResult result in searchResults.Results)
				{
					result.MemoryTranslationUnit = ChangeTranslationUnitLanguages(result.MemoryTranslationUnit, (CultureInfo)SourceLanguage, (CultureInfo)TargetLanguage);
					result.TranslationProposal = ChangeTranslationUnitLanguages(result.TranslationProposal, (CultureInfo)SourceLanguage, (CultureInfo)TargetLanguage);
				}
			}
			return results;
		}

		private CultureInfo GetSegmentLanguage(Segment innerSegment)
		{
			return innerSegment.Culture.AreCompatible(InnerTargetLanguage) && !innerSegment.Culture.AreCompatible(InnerSourceLanguage)
				? (CultureInfo)TargetLanguage
				: (CultureInfo)SourceLanguage;
		}

		/// <summary>
		/// Copies of the segments in the culture named (null entries stay null); tokens are left out, so they are
		/// made again for the new culture.
		/// </summary>
		public static Segment[] ChangeSegmentLanguage(Segment[] segments, string cultureName)
		{
			return segments?.Select(segment => ChangeSegmentLanguage(segment, cultureName)).ToArray();
		}

		private static Segment ChangeSegmentLanguage(Segment segment, string cultureName)
		{
			if (segment == null || segment.CultureName == cultureName)
			{
				return segment;
			}
			Segment copy = segment.Duplicate();
			copy.CultureName = cultureName;
			copy.Tokens = null;
			return copy;
		}

		public static TranslationUnit[] ChangeTranslationUnitLanguages(TranslationUnit[] translationUnits, CultureInfo sourceLanguage, CultureInfo targetLanguage)
		{
			return translationUnits?.Select(tu => ChangeTranslationUnitLanguages(tu, sourceLanguage, targetLanguage)).ToArray();
		}

		/// <summary>
		/// A copy of the unit with its source and target segments in the cultures given; the unit itself when it
		/// is in them already, and null for null.
		/// </summary>
		public static TranslationUnit ChangeTranslationUnitLanguages(TranslationUnit translationUnit, CultureInfo sourceLanguage, CultureInfo targetLanguage)
		{
			if (translationUnit == null
				|| (Equals(translationUnit.SourceSegment?.Culture, sourceLanguage) && Equals(translationUnit.TargetSegment?.Culture, targetLanguage)))
			{
				return translationUnit;
			}
			TranslationUnit copy = new TranslationUnit(translationUnit);
			copy.SourceSegment = ChangeSegmentLanguage(copy.SourceSegment, sourceLanguage.Name);
			copy.TargetSegment = ChangeSegmentLanguage(copy.TargetSegment, targetLanguage.Name);
			return copy;
		}
	}
}
