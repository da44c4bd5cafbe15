using System;
using System.Collections.Generic;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.TranslationStudio.Terminology.Search
{
	public class TermRecognitionHit : TermHit
	{
		// store for all location found
		public List<MarkupPosition> Positions { get; set; }

		// this stores the input text that we would need to locate occurrences of all relevant terms
		public string InputText { get; set; }

		/// <summary>
		/// Recognition hits always count as matching the filter, unlike plain search hits.
		/// </summary>
		private TermRecognitionHit()
		{
			MatchesFilter = true;
		}

		/// <summary>
		/// Positions starts empty here so every public constructor can add to it; a null context
		/// leaves termbase and languages unset.
		/// </summary>
		private TermRecognitionHit(int id, string text, string inputText, int score,
			TermbaseContext termbaseContext)
			: this()
		{
			Positions = new List<MarkupPosition>();
			Id = id;
			Text = text;
			InputText = inputText;
			Score = score;

			if (termbaseContext != null)
			{
				SourceIndex = termbaseContext.SourceIndex;
				TargetIndex = termbaseContext.TargetIndex;
				Termbase = termbaseContext.Termbase;
			}
		}

		/// <summary>
		/// Constructor to support full term recognition features
		/// </summary>
		/// <param name="inputText">The original text that had terms recognized in it</param>
		public TermRecognitionHit(int id, string text, int score, TermbaseContext termbaseContext,
			string inputText, TrePositions trePositions)
			: this(id, text, inputText, score, termbaseContext)
		{
			// sometimes we don't know where the term is found in the text (inputText)
			// maybe because the results were AND'ed and we only have the first match
			if (trePositions == null || trePositions.GetItems().Length == 0)
			{
				// try finding it anyway and set position if found
				TryLocateInInputText();
				// Returning here keeps a later loop from running over null or empty positions.
				return;
			}

			// Each recognition offset and length becomes one markup position, kept in order.
			foreach (var trePosition in trePositions.GetItems())
			{
				var pos = new MarkupPosition()
				{
					Start = trePosition.Offset,
					Length = trePosition.Length
				};
				Positions.Add(pos);
			}
		}

		/// <summary>
		/// Constructor to support full term recognition features
		/// </summary>
		public TermRecognitionHit(TreMatch match, TermbaseContext termbaseContext)
			: this(match.TermReference, match.Match, match.MatchValue, termbaseContext, match.Form, match.Positions)
		{
		}

		public TermRecognitionHit(int id, string text, int score, TermbaseContext termbaseContext,
			string inputText, IList<MarkupPosition> markupPositions = null)
			: this(id, text, inputText, score, termbaseContext)
		{
			// sometimes we don't know where the term is found in the text (inputText)
			// maybe because the results were AND'ed and we only have the first match
			if (markupPositions == null)
			{
				// try finding it anyway and set position if found
				TryLocateInInputText();
				return;
			}

			foreach (var markupPosition in markupPositions)
			{
				Positions.Add(markupPosition);
			}
		}

		// tries to find term text in input text returns true if located, if located Positions will be updated appropriately
		private bool TryLocateInInputText()
		{
			// check we have all we need
			if (InputText == null)
			{
				return false;
			}

			// attempt to locate the term we just found in the text that was used in the original recognition
			var pos = InputText.IndexOf(this.Text, StringComparison.Ordinal);

			if (pos == -1)
			{
				// not found !
				return false;
			}

			// add (mark) this position
			MarkupPosition position = new MarkupPosition()
			{
				Start = pos,
				Length = Text.Length,
			};
			Positions.Add(position);

			return true;
		}

		public override string ToString()
		{
			return Text;
		}

		#region Equals & GetHashCode

		public override bool Equals(object obj)
		{
			//Compare to null
			if (obj == null)
			{
				return false;
			}

			//Compare to self
			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			//Compare to random object and delegate 
			var hit = obj as TermRecognitionHit;

			return hit != null && this.Equals(hit);
		}

		/// <summary>
		/// Positions compares by reference, so two hits with equal but separate position lists are
		/// not equal.
		/// </summary>
		public bool Equals(TermRecognitionHit obj)
		{
			if (obj == null)
			{
				return false;
			}

			//Successful bail out
			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			//Perform equality tests
			return Equals(obj.Termbase, Termbase)
			       && Equals(obj.SourceIndex, SourceIndex)
			       && Equals(obj.Id, Id)
			       && Equals(obj.Text, Text)
			       && obj.Score == Score
			       && Equals(obj.Positions, Positions);
		}

		/// <summary>
		/// Uses the same fields as Equals so equal hits get equal hash codes; overflow wraps, since
		/// this is not a checked context.
		/// </summary>
		public override int GetHashCode()
		{

			var hashCode = Termbase != null ? Termbase.GetHashCode() : 0;
			hashCode = (hashCode*397) ^ (SourceIndex != null ? SourceIndex.GetHashCode() : 0);
			hashCode = (hashCode*397) ^ Id.GetHashCode();
			hashCode = (hashCode*397) ^ (Text != null ? Text.GetHashCode() : 0);
			hashCode = (hashCode*397) ^ Score;
			hashCode = (hashCode*397) ^ (Positions != null ? Positions.GetHashCode() : 0);
			return hashCode;
		}


		#endregion
	}
}
