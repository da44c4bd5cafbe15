	/*
	 * Turns each regex match into a Token with its text, index, length and the character right
	 * after it, which lets spell checking retry a word with a trailing period.
	 */
	using System.Collections.Generic;
	using System.Text.RegularExpressions;

	namespace Garletor.SpellChecking.Api
	{
		public class RegExTokenizer : ITokenizer
		{
			private readonly Regex _regex;

			public RegExTokenizer(string regexPattern)
			{
				_regex = new Regex(regexPattern);
			}

			public IList<Token> Tokenize(string s)
			{
				var tokens = new List<Token>();

				MatchCollection matches = _regex.Matches(s);

				foreach (Match match in matches)
				{
					var nextCharIndex = match.Index + match.Length;
					char? nextChar = null;
					// A match ending at the end of the string leaves NextChar null.
					if (nextCharIndex < s.Length)
					{
						nextChar = s[nextCharIndex];
					}

					var token = new Token(match.Value, match.Index, match.Length, nextChar);

					tokens.Add(token);
				}

				return tokens;
			}
		}
	}
