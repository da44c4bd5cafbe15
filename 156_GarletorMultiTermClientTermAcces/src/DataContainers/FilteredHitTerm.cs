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

		public string Termbase { get; }

		public string Index { get; }

		public string Id { get; }

		public string Text { get; }

		public int Score { get; }

		public bool MatchesFilter { get; set; }

		/// <summary>
		/// Every entry passes when there is no filter.
		/// </summary>
		public bool EvaluateFilter(ITermbaseInfo termbase, IFilterDefinition filter)
		{
			MatchesFilter = filter == null || _hit.MatchesFilter(filter);
			return MatchesFilter;
		}
	}
}
