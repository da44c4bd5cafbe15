using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading.Tasks;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Icu;

namespace Garletor.Core.LanguageProcessing.Tokenization
{
	/// <summary>
	/// Breaks a segment into tokens: words, white space, punctuation, tags, and, where the setup
	/// asks for them, numbers, measurements, dates, acronyms and alphanumeric strings. Ideographic
	/// scripts, which write no spaces, give one token a character, unless ICU tokenization is asked for
	/// (see <see cref="GetTokens"/>).
	/// </summary>
	public class Tokenizer
	{
		private static readonly HashSet<string> Units = new HashSet<string>(StringComparer.Ordinal)
		{
			"%", "mm", "cm", "dm", "m", "km", "mg", "g", "kg", "t", "ml", "cl", "dl", "l", "s", "ms", "min", "h",
			"in", "ft", "yd", "mi", "oz", "lb", "°C", "°F", "K", "W", "kW", "V", "A", "Hz", "kHz", "MHz", "GHz",
			"B", "KB", "MB", "GB", "TB", "m²", "m³", "km²"
		};

		private readonly TokenizerSetup _setup;

		public Tokenizer(TokenizerSetup setup)
		{
			_setup = setup ?? throw new ArgumentNullException(nameof(setup));
		}

		public Tokenizer(CultureInfo culture)
			: this(new TokenizerSetup { Culture = culture ?? CultureInfo.InvariantCulture })
		{
		}

		public TokenizerSetup Setup => _setup;

		/// <summary>
		/// A tokenizer for the setup. The culture metadata manager may be null: the setup's
		/// culture alone decides how text is broken.
		/// </summary>
		public static Tokenizer Create(TokenizerSetup setup, ICultureMetadataManager cultureMetadataManager = null)
		{
			return new Tokenizer(setup);
		}

		public static Task<Tokenizer> CreateAsync(TokenizerSetup setup, ICultureMetadataManager cultureMetadataManager)
		{
			return Task.FromResult(Create(setup, cultureMetadataManager));
		}

		/// <summary>
		/// Tokenizes plain text, taken as a segment of the setup's culture.
		/// </summary>
		public List<Token> Tokenize(string text)
		{
			Segment segment = new Segment(_setup.Culture);
			segment.Add(text ?? string.Empty);
			return Tokenize(segment);
		}

		public Task<List<Token>> TokenizeAsync(Segment segment)
		{
			return Task.FromResult(Tokenize(segment));
		}

		/// <summary>
		/// The tokens of the segment. With <paramref name="enableIcuTokenization"/>, runs of text in
		/// scripts written without spaces (Chinese, Japanese, Thai, Lao, Khmer, Myanmar) are broken into
		/// words by ICU's dictionary-based word break iterator for the segment's culture; without it,
		/// as <see cref="Tokenize(Segment)"/>.
		/// </summary>
		public List<Token> GetTokens(Segment segment, bool enableIcuTokenization)
		{
			return Tokenize(segment, enableIcuTokenization);
		}

		public Task<List<Token>> GetTokensAsync(Segment segment, bool enableIcuTokenization)
		{
			return Task.FromResult(GetTokens(segment, enableIcuTokenization));
		}

		public Task<List<Token>> GetTokensAsync(string text, bool enableIcuTokenization)
		{
			Segment segment = new Segment(_setup.Culture);
			segment.Add(text ?? string.Empty);
			return Task.FromResult(GetTokens(segment, enableIcuTokenization));
		}

		/// <summary>
		/// Tokenizes the segment and returns its tokens; the segment itself is left as it is.
		/// </summary>
		public List<Token> Tokenize(Segment segment)
		{
			return Tokenize(segment, false);
		}

		private List<Token> Tokenize(Segment segment, bool enableIcuTokenization)
		{
			if (segment == null)
				throw new ArgumentNullException(nameof(segment));

			List<Token> result = new List<Token>();
			for (int index = 0; index < segment.Elements.Count; index++)
			{
				SegmentElement element = segment.Elements[index];
				Text text = element as Text;
				if (text != null)
				{
					TokenizeText(text.Value ?? string.Empty, index, result, enableIcuTokenization, segment.Culture ?? _setup.Culture);
					continue;
				}
				Tag tag = element as Tag;
				if (tag != null)
				{
					result.Add(new TagToken(tag) { Span = new SegmentRange(index, 0, 0) });
					continue;
				}
				Token token = element as Token;
				if (token != null)
				{
					Token copy = (Token)token.Duplicate();
					copy.Span = new SegmentRange(index, 0, 0);
					result.Add(copy);
				}
			}
			return result;
		}

		private bool Has(BuiltinRecognizers r) => (_setup.BuiltinRecognizers & r) == r;

		private bool Breaks(TokenizerFlags f) => (_setup.TokenizerFlags & f) == f;

		private void TokenizeText(string s, int index, List<Token> result, bool enableIcuTokenization, CultureInfo culture)
		{
			int p = 0;
			while (p < s.Length)
			{
				char c = s[p];
				int start = p;
				if (char.IsWhiteSpace(c))
				{
					while (p < s.Length && char.IsWhiteSpace(s[p]))
						p++;
					if (_setup.CreateWhitespaceTokens)
						Add(result, new SimpleToken(s.Substring(start, p - start), TokenType.Whitespace), index, start, p - start);
					continue;
				}
				if (enableIcuTokenization && IsWrittenWithoutSpaces(c, true))
				{
					while (p < s.Length && IsWrittenWithoutSpaces(s[p], true))
						p++;
					AddDictionaryWords(s, start, p, culture, index, result);
					continue;
				}
				if (IsIdeographic(c))
				{
					p++;
					Add(result, new SimpleToken(s.Substring(start, 1), TokenType.CharSequence), index, start, 1);
					continue;
				}
				if (char.IsLetterOrDigit(c))
				{
					p = ScanWord(s, p, enableIcuTokenization);
					string word = s.Substring(start, p - start);
					Token token = ClassifyWord(word);
					// A number directly followed by a unit (with at most one space) is a measurement.
					NumberToken number = token as NumberToken;
					if (number != null && Has(BuiltinRecognizers.RecognizeMeasurements))
					{
						int q = p;
						if (q < s.Length && s[q] == ' ')
							q++;
						int u = q;
						while (u < s.Length && (char.IsLetter(s[u]) || s[u] == '%' || s[u] == '°' || s[u] == '²' || s[u] == '³'))
							u++;
						if (u > q && Units.Contains(s.Substring(q, u - q)))
						{
							string unit = s.Substring(q, u - q);
							token = new MeasureToken(s.Substring(start, u - start), number.Value, unit);
							p = u;
						}
					}
					Add(result, token, index, start, p - start);
					continue;
				}
				p++;
				Add(result, new SimpleToken(s.Substring(start, 1), PunctuationType(c)), index, start, 1);
			}
		}

		/// <summary>
		/// The words ICU's dictionary-based word break iterator finds in s between start and end, for
		/// the culture; each is a character sequence as an ideograph is, or a word in the other scripts.
		/// </summary>
		private static void AddDictionaryWords(string s, int start, int end, CultureInfo culture, int index, List<Token> result)
		{
			using (BreakIterator words = BreakIterator.CreateWordInstance(new Locale(culture?.Name ?? string.Empty)))
			{
				words.SetText(s.Substring(start, end - start));
				int[] boundaries = words.Boundaries;
				for (int i = 0; i + 1 < boundaries.Length; i++)
				{
					int length = boundaries[i + 1] - boundaries[i];
					TokenType type = IsIdeographic(s[start + boundaries[i]]) ? TokenType.CharSequence : TokenType.Word;
					Add(result, new SimpleToken(s.Substring(start + boundaries[i], length), type), index, start + boundaries[i], length);
				}
			}
		}

		private static void Add(List<Token> result, Token token, int index, int start, int length)
		{
			token.Span = new SegmentRange(index, start, length);
			result.Add(token);
		}

		/// <summary>
		/// A word runs over letters and digits, and over a joiner that has a letter or digit on
		/// both sides: a decimal or group separator between digits, a hyphen, or an apostrophe,
		/// unless the flags break on it; a date written as 2024-01-31 stays one word.
		/// </summary>
		private int ScanWord(string s, int p, bool enableIcuTokenization)
		{
			while (p < s.Length)
			{
				char c = s[p];
				if (char.IsLetterOrDigit(c) && !IsWrittenWithoutSpaces(c, enableIcuTokenization))
				{
					p++;
					continue;
				}
				bool joinable = p + 1 < s.Length && char.IsLetterOrDigit(s[p + 1]) && !IsIdeographic(s[p + 1]) && p > 0;
				if (!joinable)
					break;
				char prev = s[p - 1];
				char next = s[p + 1];
				if ((c == '.' || c == ',') && char.IsDigit(prev) && char.IsDigit(next))
				{
					p++;
					continue;
				}
				if (c == '-' && !Breaks(TokenizerFlags.BreakOnHyphen))
				{
					p++;
					continue;
				}
				if (c == '-' && char.IsDigit(prev) && char.IsDigit(next) && Has(BuiltinRecognizers.RecognizeDates))
				{
					p++;
					continue;
				}
				if ((c == '\'' || c == '\u2019') && char.IsLetter(prev) && char.IsLetter(next) && !Breaks(TokenizerFlags.BreakOnApostrophe))
				{
					p++;
					continue;
				}
				break;
			}
			return p;
		}

		private Token ClassifyWord(string word)
		{
			bool hasLetter = false, hasDigit = false, allUpper = true;
			foreach (char c in word)
			{
				if (char.IsDigit(c))
					hasDigit = true;
				else if (char.IsLetter(c))
				{
					hasLetter = true;
					if (!char.IsUpper(c))
						allUpper = false;
				}
			}

			if (hasDigit && !hasLetter)
			{
				DateTime date;
				if (Has(BuiltinRecognizers.RecognizeDates) && word.Length == 10
					&& DateTime.TryParseExact(word, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
					return new DateTimeToken(word, date, TokenType.Date);
				double value;
				if (Has(BuiltinRecognizers.RecognizeNumbers) && TryParseNumber(word, out value))
					return new NumberToken(word, value);
				return new SimpleToken(word, TokenType.Word);
			}
			if (hasDigit && hasLetter)
				return new SimpleToken(word, Has(BuiltinRecognizers.RecognizeAlphaNumeric) ? TokenType.AlphaNumeric : TokenType.Word);
			if (allUpper && word.Length > 1 && Has(BuiltinRecognizers.RecognizeAcronyms))
				return new SimpleToken(word, TokenType.Acronym);
			return new SimpleToken(word, TokenType.Word);
		}

		/// <summary>
		/// Reads a number written with the culture's separators; a lone separator followed by
		/// exactly three digits is taken as a group separator.
		/// </summary>
		private bool TryParseNumber(string word, out double value)
		{
			NumberFormatInfo nfi = (_setup.Culture ?? CultureInfo.InvariantCulture).NumberFormat;
			string dec = nfi.NumberDecimalSeparator;
			string grp = nfi.NumberGroupSeparator;
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < word.Length; i++)
			{
				char c = word[i];
				if (char.IsDigit(c))
				{
					sb.Append((char)('0' + (int)char.GetNumericValue(c)));
					continue;
				}
				string sep = c.ToString();
				if (sep == grp && !(sep == dec))
					continue;
				if (sep == dec)
				{
					sb.Append('.');
					continue;
				}
				// The other separator of the pair: a group separator when three digits follow.
				int digitsAfter = 0;
				for (int j = i + 1; j < word.Length && char.IsDigit(word[j]); j++)
					digitsAfter++;
				if (digitsAfter == 3)
					continue;
				sb.Append('.');
			}
			return double.TryParse(sb.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		}

		private static TokenType PunctuationType(char c)
		{
			switch (char.GetUnicodeCategory(c))
			{
				case UnicodeCategory.OpenPunctuation:
				case UnicodeCategory.InitialQuotePunctuation:
					return TokenType.OpeningPunctuation;
				case UnicodeCategory.ClosePunctuation:
				case UnicodeCategory.FinalQuotePunctuation:
					return TokenType.ClosingPunctuation;
				default:
					return TokenType.GeneralPunctuation;
			}
		}

		/// <summary>
		/// Han ideographs, kana and the CJK punctuation block: scripts written without spaces.
		/// </summary>
		public static bool IsIdeographic(char c)
		{
			return (c >= '\u4E00' && c <= '\u9FFF') || (c >= '\u3400' && c <= '\u4DBF') || (c >= '\u3040' && c <= '\u30FF')
				|| (c >= '\uF900' && c <= '\uFAFF');
		}

		/// <summary>
		/// Ideographic characters, and, where ICU breaks words, the letters and marks of Thai, Lao,
		/// Myanmar and Khmer, whose words ICU's dictionaries know.
		/// </summary>
		private static bool IsWrittenWithoutSpaces(char c, bool enableIcuTokenization)
		{
			if (IsIdeographic(c))
				return true;
			if (!enableIcuTokenization)
				return false;
			UnicodeCategory category = char.GetUnicodeCategory(c);
			return (category == UnicodeCategory.OtherLetter || category == UnicodeCategory.NonSpacingMark || category == UnicodeCategory.SpacingCombiningMark)
				&& ((c >= '\u0E00' && c <= '\u0EFF') || (c >= '\u1000' && c <= '\u109F') || (c >= '\u1780' && c <= '\u17FF'));
		}
	}
}
