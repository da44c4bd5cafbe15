/*
 * Declares the read-only contracts for search results: a search-state view with forward and
 * backward start positions, hit and error info; term hits that carry a termbase, source and target
 * languages, an id, text and score; and a recognition hit that adds the marked-up positions of the
 * term in the searched text.
 */
using System.Collections.Generic;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.MultiTerm.TermRecognition.Interop;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Search
{
	public interface ISearchInfo
	{
		TermbaseContext TermbaseContext { get; }
		SearchPosStruct StartPosSearchNext { get; }
		SearchPosStruct StartPosSearchPrev { get; }
		bool HitsFound { get; }
		string ErrorMessage { get; }
		int ErrorCode { get; }
		int SearchSpace { get; }
		string StartPosSearchNextTerm { get; }
		string StartPosSearchPrevTerm { get; }
		int StartPosSearchNextEntryId { get; }
		int StartPosSearchPrevEntryId { get; }
	}

	/// <summary>
	/// Requires comparison with other IHitTerm instances, so collections of them can be sorted.
	/// </summary>
	public interface IHitTerm : System.IComparable<IHitTerm>
	{
		ITerminologyProvider Termbase { get; }
		ILanguage SourceIndex { get; }
		ILanguage TargetIndex { get; }
		string Term { get; }
		int EntryId { get; }
		int Score { get; }
		bool MatchesFilter { get; }
	}

	/// <summary>
	/// Inherits MatchesFilter from IFilterable, so every term hit reports whether it passes the
	/// current filter.
	/// </summary>
	public interface ITermHit : IFilterable
	{
		ITerminologyProvider Termbase { get; }
		string TermbaseName { get; }
		ILanguage Index { get; }
		ILanguage TargetIndex { get; }
		int Id { get; }
		string Text { get; }
		int Score { get; }
		Garletor.Terminology.TerminologyProvider.Core.Entry Entry { get; }
	}

	public interface IFilterable
	{
		bool MatchesFilter { get; }
	}

	public interface ITermRecognitionHit : ITermHit
	{
		List<MarkupPosition> Positions { get; }
	}
}
