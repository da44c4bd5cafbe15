using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.LanguagePlatform.Lingua
{
	/// <summary>
	/// Scores how close a stored segment is to a searched one: an edit distance over their
	/// tokens (white space left out), turned into a percentage.
	/// </summary>
	public static class FuzzyMatcher
	{
		/// <summary>
		/// The cost of a word that differs only in case.
		/// </summary>
		public const double CaseDifferenceCost = 0.2;

		/// <summary>
		/// The score, 0 to 100, of the candidate against the searched segment. Equal tokens cost
		/// nothing, placeables of the same kind neither (their values are carried over into the
		/// proposal), a word differing only in case costs <see cref="CaseDifferenceCost"/>, every
		/// other insertion, deletion or change costs 1. Any difference keeps the score below 100.
		/// </summary>
		public static int Score(IList<Token> search, IList<Token> candidate)
		{
			List<Token> a = Significant(search);
			List<Token> b = Significant(candidate);
			if (a.Count == 0 && b.Count == 0)
				return 100;
			double cost = EditDistance(a, b);
			int max = Math.Max(a.Count, b.Count);
			int score = (int)Math.Floor(100.0 * (1.0 - cost / max) + 1e-9);
			if (score < 0)
				score = 0;
			if (cost > 0 && score == 100)
				score = 99;
			return score;
		}

		/// <summary>
		/// The concordance score: the longest run of the searched text (lower case, white space
		/// leveled) found in the candidate's text, as a share of the searched text.
		/// </summary>
		public static int ConcordanceScore(string searchText, string candidateText, out int position, out int length)
		{
			string s = SegmentHasher.NormalizeForConcordance(searchText);
			string c = SegmentHasher.NormalizeForConcordance(candidateText);
			position = -1;
			length = 0;
			if (s.Length == 0)
				return 0;
			int[] prev = new int[c.Length + 1];
			for (int i = 1; i <= s.Length; i++)
			{
				int[] cur = new int[c.Length + 1];
				for (int j = 1; j <= c.Length; j++)
				{
					if (s[i - 1] == c[j - 1])
					{
						cur[j] = prev[j - 1] + 1;
						if (cur[j] > length)
						{
							length = cur[j];
							position = j - length;
						}
					}
				}
				prev = cur;
			}
			return (int)Math.Floor(100.0 * length / s.Length);
		}

		private static List<Token> Significant(IList<Token> tokens)
		{
			return tokens == null ? new List<Token>() : tokens.Where(t => !t.IsWhitespace).ToList();
		}

		private static double EditDistance(List<Token> a, List<Token> b)
		{
			double[,] d = new double[a.Count + 1, b.Count + 1];
			for (int i = 0; i <= a.Count; i++)
				d[i, 0] = i;
			for (int j = 0; j <= b.Count; j++)
				d[0, j] = j;
			for (int i = 1; i <= a.Count; i++)
			{
				for (int j = 1; j <= b.Count; j++)
				{
					double change = d[i - 1, j - 1] + SubstitutionCost(a[i - 1], b[j - 1]);
					double delete = d[i - 1, j] + 1;
					double insert = d[i, j - 1] + 1;
					d[i, j] = Math.Min(change, Math.Min(delete, insert));
				}
			}
			return d[a.Count, b.Count];
		}

		private static double SubstitutionCost(Token x, Token y)
		{
			if (x.IsPlaceable || y.IsPlaceable)
				return x.Type == y.Type ? 0 : 1;
			if (string.Equals(x.Text, y.Text, StringComparison.Ordinal))
				return 0;
			if (string.Equals(x.Text, y.Text, StringComparison.OrdinalIgnoreCase))
				return CaseDifferenceCost;
			return 1;
		}
	}
}
