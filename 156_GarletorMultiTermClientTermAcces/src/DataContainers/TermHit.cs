using System.Globalization;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;

namespace Garletor.MultiTerm.Client.TermAccess.DataContainers
{
	/// <summary>
	/// A term a lookup found, as its callers keep and hand it on.
	/// </summary>
	public class TermHit : ITermHit
	{
		public string Termbase { get; set; }

		public string Index { get; set; }

		public string Id { get; set; }

		public string Text { get; set; }

		public int Score { get; set; }

		public bool MatchesFilter { get; set; }

		/// <summary>
		/// A hit on the entry's first term in the index, or null when the entry has no term there. The entry itself
		/// is what was asked for, so the hit scores as a full match.
		/// </summary>
		public static TermHit FromEntry(string termbase, string index, IEntry entry)
		{
			string term = TermUtilities.TermForIndex(index, entry);
			if (term == null)
			{
				return null;
			}

			return new TermHit
			{
				Termbase = termbase,
				Index = index,
				Id = entry.ID.ToString(CultureInfo.InvariantCulture),
				Text = term,
				Score = FullMatchScore,
				MatchesFilter = true
			};
		}

		private const int FullMatchScore = 100;

		/// <summary>
		/// A hit on a term more than one entry has, in one of those entries.
		/// </summary>
		public static TermHit FromHomonym(string termbase, IHomonym homonym)
		{
			return new TermHit
			{
				Termbase = termbase,
				Index = homonym.Index,
				Id = homonym.EntryID.ToString(CultureInfo.InvariantCulture),
				Text = homonym.Text,
				Score = FullMatchScore,
				MatchesFilter = true
			};
		}

		/// <summary>
		/// A hit on an incomplete entry, by its number: it may have no term in the index, so its number stands as its
		/// text.
		/// </summary>
		public static TermHit FromIncomplete(string termbase, string index, string id)
		{
			return new TermHit
			{
				Termbase = termbase,
				Index = index,
				Id = id,
				Text = id,
				Score = FullMatchScore,
				MatchesFilter = true
			};
		}

		public static TermHit FromFilteredHitTerm(IFilteredHitTerm term)
		{
			return new TermHit
			{
				Termbase = term.Termbase,
				Index = term.Index,
				Id = term.Id,
				Text = term.Text,
				Score = term.Score,
				MatchesFilter = term.MatchesFilter
			};
		}
	}
}
