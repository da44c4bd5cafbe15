using System.Collections.Generic;
using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The counts of a segment's tokens: segments, words, characters, tags and placeables.
	/// </summary>
	[DataContract]
	public class WordCounts
	{
		public WordCounts()
		{
		}

		/// <summary>
		/// Counts the tokens of one segment the default way: words break at hyphens, dashes and
		/// tags, not at apostrophes.
		/// </summary>
		public WordCounts(IEnumerable<Token> tokens)
			: this(tokens, true, true, true, false)
		{
		}

		/// <summary>
		/// Counts the tokens of one segment. A word token that holds a hyphen, dash or apostrophe
		/// the tokenizer kept in it counts as several words where the flag breaks on it. Where
		/// words do not break on tags, a word that follows another across tags alone (no white
		/// space token between) continues it, as in "Hel&lt;b&gt;lo". Numbers, dates, measurements and
		/// other placeables count as one word and one placeable each; tags count only as tags.
		/// Characters are those of all tokens but white space and tags.
		/// </summary>
		public WordCounts(IEnumerable<Token> tokens, bool breakOnHyphen, bool breakOnDash, bool breakOnTag, bool breakOnApostrophe)
		{
			Segments = 1;
			if (tokens == null)
				return;

			// 0: no word before; 1: right after a word; 2: after a word and tags that do not break it.
			int state = 0;
			foreach (Token token in tokens)
			{
				if (token == null)
					continue;
				if (token.Type == TokenType.Tag)
				{
					Tags++;
					state = state != 0 && !breakOnTag ? 2 : 0;
					continue;
				}
				if (token.IsWhitespace)
				{
					state = 0;
					continue;
				}

				string text = token.Text ?? string.Empty;
				Characters += text.Length;
				if (token.IsPlaceable)
					Placeables++;

				if (token.IsWord)
				{
					int words = CountWordParts(text, breakOnHyphen, breakOnDash, breakOnApostrophe);
					if (state == 2 && words > 0)
						words--;
					Words += words;
					state = 1;
				}
				else
				{
					if (token.IsPlaceable)
						Words++;
					state = 0;
				}
			}
		}

		[DataMember]
		public int Segments { get; set; }

		[DataMember]
		public int Words { get; set; }

		[DataMember]
		public int Characters { get; set; }

		[DataMember]
		public int Tags { get; set; }

		[DataMember]
		public int Placeables { get; set; }

		/// <summary>
		/// The parts of the word between the breaks the flags ask for that hold a letter or digit.
		/// </summary>
		private static int CountWordParts(string text, bool breakOnHyphen, bool breakOnDash, bool breakOnApostrophe)
		{
			int parts = 0;
			bool inPart = false;
			foreach (char c in text)
			{
				bool breaks = (breakOnHyphen && (c == '-' || c == '\u2010' || c == '\u2011'))
					|| (breakOnDash && c >= '\u2012' && c <= '\u2015')
					|| (breakOnApostrophe && (c == '\'' || c == '\u2019'));
				if (breaks)
				{
					inPart = false;
					continue;
				}
				if (!inPart && char.IsLetterOrDigit(c))
				{
					parts++;
					inPart = true;
				}
			}
			return parts;
		}
	}
}
