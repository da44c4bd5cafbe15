using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.LanguagePlatform.Lingua
{
	/// <summary>
	/// The stable hashes and fuzzy index features of tokenized segments. The values are stored
	/// with translation units, so they must not depend on the process (FNV-1a over the text).
	/// </summary>
	public static class SegmentHasher
	{
		private const ulong FnvOffset = 14695981039346656037UL;
		private const ulong FnvPrime = 1099511628211UL;

		public static long Hash(string s)
		{
			ulong h = FnvOffset;
			foreach (char c in s)
			{
				h ^= c;
				h *= FnvPrime;
			}
			return unchecked((long)h);
		}

		public static int Hash32(string s)
		{
			long h = Hash(s);
			return unchecked((int)(h ^ (h >> 32)));
		}

		/// <summary>
		/// The key of a token in the exact hash: words as written, placeables by their kind only
		/// (a number matches any number), white space as one space.
		/// </summary>
		public static string ExactKey(Token t)
		{
			if (t.IsWhitespace)
				return " ";
			if (t.IsPlaceable)
				return "\u0001" + (int)t.Type;
			return t.Text ?? string.Empty;
		}

		/// <summary>
		/// The hash an exact search looks up.
		/// </summary>
		public static long ComputeIdentityHash(IEnumerable<Token> tokens)
		{
			return Hash(string.Concat(tokens.Select(ExactKey)).Trim());
		}

		/// <summary>
		/// The hash with case, punctuation, white space and tags leveled out.
		/// </summary>
		public static long ComputeRelaxedHash(IEnumerable<Token> tokens)
		{
			return Hash(string.Join("\u0002", tokens.Where(t => !t.IsWhitespace && !t.IsPunctuation && t.Type != TokenType.Tag)
				.Select(t => t.IsPlaceable ? "\u0001" + (int)t.Type : (t.Text ?? string.Empty).ToLowerInvariant())));
		}

		/// <summary>
		/// Word features: one for each distinct word (lower case) or kind of placeable.
		/// </summary>
		public static List<int> ComputeWordFeatures(IEnumerable<Token> tokens)
		{
			return tokens.Where(t => t.IsWord || (t.IsPlaceable && t.Type != TokenType.Tag))
				.Select(t => Hash32(t.IsPlaceable ? "\u0001" + (int)t.Type : (t.Text ?? string.Empty).ToLowerInvariant()))
				.Distinct().OrderBy(f => f).ToList();
		}

		/// <summary>
		/// Character features: one for each distinct character trigram of the lower-case text,
		/// white space runs read as one space and the text padded with a space on either side.
		/// </summary>
		public static List<int> ComputeCharacterFeatures(string plainText)
		{
			string s = " " + NormalizeForConcordance(plainText) + " ";
			HashSet<int> features = new HashSet<int>();
			for (int i = 0; i + 3 <= s.Length; i++)
				features.Add(Hash32(s.Substring(i, 3)));
			return features.OrderBy(f => f).ToList();
		}

		public static string NormalizeForConcordance(string plainText)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			bool space = false;
			foreach (char c in (plainText ?? string.Empty).Trim())
			{
				if (char.IsWhiteSpace(c))
				{
					if (!space)
						sb.Append(' ');
					space = true;
					continue;
				}
				space = false;
				sb.Append(char.ToLower(c, CultureInfo.InvariantCulture));
			}
			return sb.ToString();
		}
	}
}
