	namespace Garletor.SpellChecking.Api
	{
		public class DefaultWordOptionsTokenizer : RegExTokenizer
		{
			//So, we accept letters, marks and any extra characters that the user asks us to and
			//then apply the requested minimum length
			private const string RegExFormat = @"\b(?=\S*{0}+\S*\b)[\p{{L}}\p{{M}}{1}_'’]{2}\b";

			public DefaultWordOptionsTokenizer(bool ignoreUppercaseWords, bool ignoreWordsWithNumbers, bool ignoreSingleCharacters)
				: base(GetRegEx(ignoreUppercaseWords, ignoreWordsWithNumbers, ignoreSingleCharacters))
			{
			}

			/// <summary>
			/// Doubled braces survive string.Format. Digits join the accepted class only when
			/// numbered words are checked. With ignoreUppercaseWords the lookahead needs a
			/// lowercase or uncased letter, so "NASA" is skipped.
			/// </summary>
			private static string GetRegEx(bool ignoreUppercaseWords, bool ignoreWordsWithNumbers, bool ignoreSingleCharacters)
			{
				string letterTypes = ignoreUppercaseWords ? @"[\p{Ll}\p{Lo}]" : @"\p{L}";
				string numberTypes = ignoreWordsWithNumbers ? "" : @"\p{N}";
				// Specify 2 or more characters, or 1 or more.
				string length = ignoreSingleCharacters ? @"{2,}" : "+";
				return string.Format(RegExFormat, letterTypes, numberTypes, length);
			}
		}
	}
