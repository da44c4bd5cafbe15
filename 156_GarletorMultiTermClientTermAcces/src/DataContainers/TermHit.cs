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
