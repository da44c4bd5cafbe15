using System;
using System.Globalization;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Client.TermAccess.DataContainers
{
	/// <summary>
	/// A term the engine's search found, marked with whether its entry passes the filter of its termbase.
	/// </summary>
	public class FilteredHitTerm : IFilteredHitTerm
	{
		private readonly IHitTerm _hit;

		public FilteredHitTerm(IHitTerm hit, ITermbaseInfo termbase, IFilterDefinition filter)
		{
			_hit = hit;
			Termbase = hit.Termbase;
			Index = hit.Index;
			Id = Convert.ToString(hit.ParentEntryID, CultureInfo.InvariantCulture);
			Text = hit.Text;
			Score = hit.SearchScore;
			EvaluateFilter(termbase, filter);
		}

		/// <summary>
		/// A term given as text only (typed, not found by the engine): it names no termbase, index or entry.
		/// </summary>
		public FilteredHitTerm(string text)
		{
			Termbase = string.Empty;
			Index = string.Empty;
			Id = string.Empty;
			Text = text;
			MatchesFilter = true;
		}

		/// <summary>
		/// A hit found earlier, with the filter match it had then.
		/// </summary>
		public FilteredHitTerm(ITermHit term)
		{
			Termbase = term.Termbase;
			Index = term.Index;
			Id = term.Id;
			Text = term.Text;
			Score = term.Score;
			MatchesFilter = term.MatchesFilter;
		}

		public string Termbase { get; }

		public string Index { get; }

		public string Id { get; }

		public string Text { get; }

		public int Score { get; }

		public bool MatchesFilter { get; set; }

		/// <summary>
		/// Every entry passes when there is no filter; a term the engine did not give keeps the match it has.
		/// </summary>
		public bool EvaluateFilter(ITermbaseInfo termbase, IFilterDefinition filter)
		{
			MatchesFilter = filter == null || (_hit != null ? _hit.MatchesFilter(filter) : MatchesFilter);
			return MatchesFilter;
		}

		/// <summary>
		/// The same term of the same entry in the same index and termbase.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as ITerm;
			return other != null && Termbase == other.Termbase && Index == other.Index && Id == other.Id && Text == other.Text;
		}

		public override int GetHashCode()
		{
			return (Text ?? string.Empty).GetHashCode() ^ (Id ?? string.Empty).GetHashCode();
		}
	}
}
