using System.Collections.Generic;
using Garletor.MultiTerm.Client.TermAccess.Interfaces;
using Garletor.MultiTerm.TermRecognition.Interop;

namespace Garletor.MultiTerm.Client.TermAccess.TermRecognition
{
	/// <summary>
	/// A term recognised in a text: its entry, its score, the form it has in the text and where it occurs there.
	/// </summary>
	public class TermRecognitionHit : ITermHit
	{
		public TermRecognitionHit(string id, string text, double score, string index, string termbase, string form, TrePositions positions)
		{
			Id = id;
			Text = text;
			Score = (int)score;
			Index = index;
			Termbase = termbase;
			Form = form;
			MatchesFilter = true;
			Positions = new List<TermRecognitionHitPosition>();
			if (positions != null)
			{
				foreach (TrePosition position in positions)
				{
					Positions.Add(new TermRecognitionHitPosition(position.Offset, position.Length));
				}
			}
		}

		public TermRecognitionHit(TreMatch match)
			: this(match.TermReference.ToString(), match.Match, match.MatchValue, match.LanguageIndex, match.Termbase, match.Form, match.TrePositions)
		{
		}

		public string Termbase { get; }

		public string Index { get; }

		public string Id { get; }

		public string Text { get; }

		public int Score { get; }

		public bool MatchesFilter { get; set; }

		/// <summary>
		/// The term as it stands in the text.
		/// </summary>
		public string Form { get; }

		public List<TermRecognitionHitPosition> Positions { get; }
	}
}
