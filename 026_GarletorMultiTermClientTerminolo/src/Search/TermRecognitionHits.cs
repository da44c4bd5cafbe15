/*
 * Builds term-recognition hits from a scored match, from explicit positions, or from plain text.
 * When no positions are supplied, a hit finds its own position by searching the input text. A hit
 * loads its termbase entry lazily by id. Homonym copies share text, score and positions but carry
 * another entry id.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.MultiTerm.TermRecognition.Interop;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Search
{
	public class TermRecognitionHit : ITermRecognitionHit
	{
		private Garletor.Terminology.TerminologyProvider.Core.Entry _entry;

		/// <summary>
		/// Every other constructor chains to this one, so each new hit starts with MatchesFilter
		/// set to true.
		/// </summary>
		private TermRecognitionHit()
		{
			MatchesFilter = true;
		}

		/// <summary>
		/// Creates the empty Positions list that the public constructors fill in afterwards.
		/// </summary>
		private TermRecognitionHit(int id, string text, string inputText, int score, ILanguage index, ILanguage target, ITerminologyProvider termbase)
			: this()
		{
			Positions = new List<MarkupPosition>();
			Id = id;
			Text = text;
			Score = score;
			Index = index;
			TargetIndex = target;
			Termbase = termbase;
			InputText = inputText;
		}

        public TermRecognitionHit(int id, string text, int score, ILanguage index, ILanguage target, ITerminologyProvider termbase, string inputText, TrePositions trePositions)
            : this(id, text, inputText, score, index, target, termbase)
		{
			// With no positions supplied, the first ordinal occurrence of Text in the input is
			// used; for example, "cat" in "the cat" gives Start 4 and Length 3.
			if (trePositions == null || trePositions.Count == 0)
			{
				TryLocateInInputText();
			}
			else
			{
				// get the markup info from the search hits
				foreach (TrePosition position in trePositions)
				{
					var termRecognitionHitPosition = new TermRecognitionHitPosition(position);
					Positions.Add(termRecognitionHitPosition);
				}
			}
		}

		/// <summary>
		/// Maps TermReference to Id, Match to Text, MatchValue truncated to int to Score, and Form
		/// to the input text.
		/// </summary>
		public TermRecognitionHit(ITreMatch match, ILanguage idx, ILanguage target, ITerminologyProvider termbase)
            : this(match.TermReference, match.Match, (int)match.MatchValue, idx, target, termbase, match.Form, match.TrePositions)
		{
		}

		public TermRecognitionHit(int id, string text, int score, ILanguage index, ILanguage target, ITerminologyProvider termbase, string inputText)
			: this(id, text, inputText, score, index, target, termbase)
		{
			TryLocateInInputText();
		}

		public TermRecognitionHit(int id, string text, int score, ILanguage index, ILanguage target, ITerminologyProvider termbase, string inputText, IList<MarkupPosition> markupPositions)
			: this(id, text, inputText, score, index, target, termbase)
		{
			// A null or empty list leaves Positions empty; unlike the other constructors, this one
			// does not search the input text as a fallback.
			if (markupPositions != null && markupPositions.Any())
			{
				foreach (var markupPosition in markupPositions)
				{
					Positions.Add(new TermRecognitionHitPosition(markupPosition));
				}
			}
		}

		/// <summary>
		/// The search is ordinal and case-sensitive and finds only the first occurrence; when the
		/// text is absent, Positions stays empty and false is returned.
		/// </summary>
		private bool TryLocateInInputText()
		{
			var startIndex = InputText.IndexOf(Text, System.StringComparison.Ordinal);
			if (startIndex == -1)
			{
				return false;
			}

			var position = new TermRecognitionHitPosition {Start = startIndex, Length = Text.Length};
			Positions.Add(position);

			return true;
		}

		/// <summary>
		/// Positions goes into a new list, so adding to one hit's list leaves the other's
		/// unchanged, but both hold the same position objects; _entry is not copied, so Entry
		/// reloads for the new id.
		/// </summary>
		public ITermRecognitionHit CreateHomonymTermRecognitionHit(int homonymId)
		{
			var hit = new TermRecognitionHit
				{
					Id = homonymId,
					Termbase = Termbase,
					TermbaseName = TermbaseName,
					Index = Index,
					InputText = InputText,
					Text = Text,
					Score = Score,
					Positions = new List<MarkupPosition>()
				};

			hit.Positions.AddRange(Positions);

			return hit;
		}

		public List<MarkupPosition> Positions { get; set; }

		public string InputText { get; set; }

		public ITerminologyProvider Termbase { get; set; }

		public string TermbaseName { get; set; }

		public ILanguage Index { get; set; }

		public ILanguage TargetIndex { get; set; }

		public int Id { get; set; }

		public string Text { get; set; }

		public int Score { get; set; }

		/// <summary>
		/// On the first read with a termbase set, the entry is fetched by Id and cached; without a
		/// termbase it stays null; the setter replaces the cached value.
		/// </summary>
		public Garletor.Terminology.TerminologyProvider.Core.Entry Entry
		{
			get
			{
				if (_entry == null && Termbase != null)
				{
					_entry = Termbase.GetEntry(Id);
				}


				return _entry;
			}
			set
			{
				_entry = value;
			}
		}

		public override string ToString()
		{
			return Text;
		}

		public override bool Equals(object obj)
		{
			// Return true if the fields match:
			if (obj == null)
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			var hit = obj as TermRecognitionHit;
			return hit != null && Equals(hit);
		}

		/// <summary>
		/// Positions is compared by reference because List does not override Equals, so two hits
		/// with separately built lists are unequal; TargetIndex and TermbaseName are not compared.
		/// </summary>
		public bool Equals(TermRecognitionHit obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			return
				Equals(obj.Termbase, Termbase) &&
				Equals(obj.Index, Index) &&
				Equals(obj.Id, Id) &&
				Equals(obj.Text, Text) &&
				obj.Score == Score &&
				Equals(obj.Positions, Positions);
		}

		/// <summary>
		/// Hashes the same fields Equals compares, combined by multiplying by 397 and XOR, so equal
		/// hits give equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			var result = Termbase != null ? Termbase.GetHashCode() : 0;
			result = (result * 397) ^ (Index != null ? Index.GetHashCode() : 0);
			result = (result * 397) ^ Id.GetHashCode();
			result = (result * 397) ^ (Text != null ? Text.GetHashCode() : 0);
			result = (result * 397) ^ Score;
			result = (result * 397) ^ (Positions != null ? Positions.GetHashCode() : 0);
			return result;
		}

		public bool MatchesFilter { get; set; }
	}

	public class TermRecognitionHitPosition : MarkupPosition
	{
		public TermRecognitionHitPosition()
		{
		}

        /// <summary>
        /// Takes the offset and length from the position as they are.
        /// </summary>
        public TermRecognitionHitPosition(ITrePosition trePosition)
            : this(trePosition.Offset, trePosition.Length)
		{
		}

		public TermRecognitionHitPosition(MarkupPosition markupPosition)
			: this(markupPosition.Start, markupPosition.Length)
		{
		}

		/// <summary>
		/// Stores start and length unchanged, with no range check.
		/// </summary>
		public TermRecognitionHitPosition(int start, int length)
		{
			Start = start;
			Length = length;
		}
	}
}
