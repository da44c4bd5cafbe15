using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A language direction that finds subsegment matches (fragments of its units) together with
	/// the segment matches of a search.
	/// </summary>
	public interface ISubsegmentTranslationMemoryLanguageDirection : ITranslationProviderLanguageDirection
	{
		/// <summary>
		/// Searches the segments whose mask entry is true (all of them when the mask is null);
		/// the condition tells when subsegment matches are looked for.
		/// </summary>
		SegmentAndSubsegmentSearchResults[] SearchSegmentsMasked(SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, Segment[] segments, bool[] mask);

		/// <summary>
		/// Searches the source segments of the units whose mask entry is true.
		/// </summary>
		SegmentAndSubsegmentSearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, TranslationUnit[] translationUnits, bool[] mask);
	}
}
