using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.Core.FineGrainedAlignment.Core
{
	/// <summary>
	/// Edits a tokenized segment token by token, keeping its elements and the tokens' spans in step.
	/// </summary>
	public static class SegmentEditor
	{
		/// <summary>
		/// Appends the tokens to the segment.
		/// </summary>
		public static bool InsertTokens(Segment segment, List<Token> tokens)
		{
			return InsertTokens(segment, tokens, (short)(segment?.Tokens?.Count ?? 0));
		}

		/// <summary>
		/// Inserts copies of the tokens before the token at <paramref name="position"/> (at the end for the
		/// token count) and rebuilds the segment's elements from its tokens: text tokens make text runs, tag
		/// tokens their tags. False, and nothing changed, for a position outside the segment.
		/// </summary>
		public static bool InsertTokens(Segment segment, List<Token> tokens, short position)
		{
			if (segment == null || tokens == null)
				return false;
			if (segment.Tokens == null)
			{
				if (segment.Elements.Count > 0)
					return false;
				segment.Tokens = new List<Token>();
			}
			if (position < 0 || position > segment.Tokens.Count)
				return false;

			List<Token> all = new List<Token>(segment.Tokens);
			all.InsertRange(position, tokens.Select(t => (Token)t.Duplicate()));
			Rebuild(segment, all);
			return true;
		}

		private static void Rebuild(Segment segment, List<Token> tokens)
		{
			List<SegmentElement> elements = new List<SegmentElement>();
			Text run = null;
			foreach (Token token in tokens)
			{
				TagToken tagToken = token as TagToken;
				if (tagToken != null)
				{
					run = null;
					elements.Add(tagToken.Tag);
					token.Span = new SegmentRange(elements.Count - 1, 0, 0);
					continue;
				}
				string text = token.Text ?? string.Empty;
				if (run == null)
				{
					run = new Text(string.Empty);
					elements.Add(run);
				}
				token.Span = new SegmentRange(elements.Count - 1, run.Value.Length, text.Length);
				run.Value += text;
			}
			segment.Elements = elements;
			segment.Tokens = tokens;
		}
	}
}
