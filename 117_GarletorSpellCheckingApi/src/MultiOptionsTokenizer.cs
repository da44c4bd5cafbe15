/*
 * Tokenizes text by running recognizers in order over the parts of the string not yet matched.
 * Each recognizer except the last cuts its matches out of every remaining piece, so later
 * recognizers never see them. Recognizers with Include false, such as the URI, file and email ones
 * built here, thereby hide text from spell checking without producing tokens. Token indexes are
 * shifted back to positions in the whole input. Output is grouped by recognizer, not sorted by
 * position.
 */
using System;
using System.Collections.Generic;
using Garletor.SpellChecking.Api.Recognizers;

namespace Garletor.SpellChecking.Api
{
	public class MultiOptionsTokenizer : ITokenizer
	{
        private readonly IList<IRecognizer> _recognizers;

		public MultiOptionsTokenizer(bool ignoreUrisAndFiles, bool ignoreUppercaseWords, bool ignoreWordsWithNumbers, bool ignoreSingleCharacters, bool ignoreEmailAddresses)
		{
			_recognizers = new List<IRecognizer>();
			if (ignoreUrisAndFiles)
			{
				_recognizers.Add(new UriRecognizer(false));
				_recognizers.Add(new FileRecognizer(false));
			}
			if (ignoreEmailAddresses)
			{
				_recognizers.Add(new EmailRecognizer(false));
			}
			// Added last, so its matches are collected but never used to split the text.
			_recognizers.Add(new DefaultWordRecogniser(ignoreUppercaseWords, ignoreWordsWithNumbers, ignoreSingleCharacters));
		}

		public MultiOptionsTokenizer(IList<IRecognizer> recognizers)
		{
			_recognizers = recognizers;
		}

		public MultiOptionsTokenizer()
			: this(true, true, true, true, true)
		{ }
	
		public IList<Token> Tokenize(string s)
		{
			var tokens = new List<Token>();
			var unMatchedSubstrings = new List<Substring>();

			unMatchedSubstrings.Add(new Substring(0, s));

			for (int i = 0; i < _recognizers.Count; i++)
			{
				var recognizer = _recognizers[i];
                var isLast = i == _recognizers.Count - 1;

				//for each string in the unmatched string array
				int j = 0;
				while (j < unMatchedSubstrings.Count)
				{
					var originalString = unMatchedSubstrings[j];
					var matches = recognizer.Tokenize(originalString.Text);
					if (matches == null || matches.Count == 0)
					{
						j++;
						continue;
					}
					if (!isLast)
					{
						// Must run before the index shift below, because it reads token indexes
						// relative to this piece. A match covering the whole piece inserts
						// nothing, and j stays put.
						var remainingUnmatchedStrings = GetRemainingSubstrings(originalString, matches);
						unMatchedSubstrings.RemoveAt(j);
						unMatchedSubstrings.InsertRange(j, remainingUnmatchedStrings);
						//the original string has now been replaced by a array of strings so skip the length of this array
						j += remainingUnmatchedStrings.Count;
					}
					else
					{
						//the last tokenizer needs no further splitting so increment by one
						j++;
					}
					if (recognizer.Include)
					{
						//the tokeniser may return multiple matches so account for this by adding the offset
						//for each token found
						foreach (var token in matches)
						{
							token.Index += originalString.Index;
						}
						tokens.AddRange(matches);
					}

				}

			}

			return tokens;

		}

		private IList<Substring> GetRemainingSubstrings(Substring origninalString, IList<Token> matches)
		{
			var newStrings = new List<Substring>();
			int currentIndex = 0;
			for (int i = 0; i < matches.Count; i++)
			{
				var token = matches[i];
				int numOfCharsUntilRegexMatch = token.Index - currentIndex;
				string stringBeforeRegexMatch = origninalString.Text.Substring(currentIndex, numOfCharsUntilRegexMatch);
				// Gaps between matches become new pieces; empty gaps between adjacent matches are
				// dropped.
				if (stringBeforeRegexMatch != null && stringBeforeRegexMatch != String.Empty)
				{
					newStrings.Add(new Substring(origninalString.Index + currentIndex, stringBeforeRegexMatch));
				}
				
				currentIndex = token.Index + token.Length;
			}
			var stringAfterLastRegexMatch = origninalString.Text.Substring(currentIndex);
			if (stringAfterLastRegexMatch != null && stringAfterLastRegexMatch != String.Empty)
			{
				newStrings.Add(new Substring(origninalString.Index + currentIndex, stringAfterLastRegexMatch));
			}
            
			return newStrings;
		}

		private class Substring
		{
			public Substring(int index, string text)
			{
				Index = index;
				Text = text;
			}

			public int Index { get; set; }

			public string Text { get; set; }
		}



	}
}
