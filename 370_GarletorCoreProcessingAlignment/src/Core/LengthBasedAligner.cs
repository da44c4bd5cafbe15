using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.Processing.Alignment.Core
{
	/// <summary>
	/// Pairs the sentences of two texts by their lengths (the Gale and Church method): a translation's sentences are
	/// about as long as the original's, times the ratio of the two texts' lengths. Sentences pair one to one, one to
	/// two, two to one or two to two, or stay alone, whichever way costs least over the whole text. Anchors are pairs
	/// that must stand: the texts are aligned in the stretches between them.
	/// </summary>
	public class LengthBasedAligner
	{
		/// <summary>
		/// One pair of the result: indexes of left and right sentences, and how sure the aligner is of it (0 to 100;
		/// 0 for a sentence alone, 100 for an anchor).
		/// </summary>
		public class Bead
		{
			public Bead(IEnumerable<int> left, IEnumerable<int> right, int score, bool isAnchor)
			{
				Left = left.ToList();
				Right = right.ToList();
				Score = score;
				IsAnchor = isAnchor;
			}

			public List<int> Left { get; }

			public List<int> Right { get; }

			public int Score { get; }

			public bool IsAnchor { get; }
		}

		/// <summary>
		/// The variance of a translation's length per character of the original.
		/// </summary>
		private const double Variance = 6.8;

		/// <summary>
		/// How often each kind of pair is found in translated texts: left count, right count, share.
		/// </summary>
		private static readonly (int Left, int Right, double Prior, double ScoreFactor)[] Kinds =
		{
			(1, 1, 0.89, 1.0),
			(1, 0, 0.0099 / 2, 0.0),
			(0, 1, 0.0099 / 2, 0.0),
			(2, 1, 0.089 / 2, 0.85),
			(1, 2, 0.089 / 2, 0.85),
			(2, 2, 0.011, 0.7)
		};

		/// <summary>
		/// Aligns the sentences of the given lengths (in characters) around the anchors (each a pair of left and right
		/// sentence indexes); anchors that cross one another or an earlier anchor are passed over.
		/// </summary>
		public List<Bead> Align(IList<int> leftLengths, IList<int> rightLengths, IEnumerable<KeyValuePair<IList<int>, IList<int>>> anchors)
		{
			double ratio = Ratio(leftLengths, rightLengths);
			List<Bead> result = new List<Bead>();
			int left = 0;
			int right = 0;
			foreach (KeyValuePair<IList<int>, IList<int>> anchor in Usable(anchors))
			{
				int anchorLeft = anchor.Key.Count > 0 ? anchor.Key.Min() : left;
				int anchorRight = anchor.Value.Count > 0 ? anchor.Value.Min() : right;
				if (anchorLeft < left || anchorRight < right)
				{
					continue;
				}
				result.AddRange(AlignStretch(leftLengths, rightLengths, left, anchorLeft, right, anchorRight, ratio));
				result.Add(new Bead(anchor.Key, anchor.Value, 100, true));
				left = anchor.Key.Count > 0 ? Math.Max(left, anchor.Key.Max() + 1) : left;
				right = anchor.Value.Count > 0 ? Math.Max(right, anchor.Value.Max() + 1) : right;
			}
			result.AddRange(AlignStretch(leftLengths, rightLengths, left, leftLengths.Count, right, rightLengths.Count, ratio));
			return result;
		}

		private static IEnumerable<KeyValuePair<IList<int>, IList<int>>> Usable(IEnumerable<KeyValuePair<IList<int>, IList<int>>> anchors)
		{
			if (anchors == null)
			{
				return Enumerable.Empty<KeyValuePair<IList<int>, IList<int>>>();
			}
			return anchors.Where(a => a.Key.Count > 0 || a.Value.Count > 0)
				.OrderBy(a => a.Key.Count > 0 ? a.Key.Min() : int.MaxValue)
				.ThenBy(a => a.Value.Count > 0 ? a.Value.Min() : int.MaxValue);
		}

		private static double Ratio(IList<int> leftLengths, IList<int> rightLengths)
		{
			double left = leftLengths.Sum(l => Math.Max(1, l));
			double right = rightLengths.Sum(l => Math.Max(1, l));
			return left > 0 && right > 0 ? right / left : 1.0;
		}

		/// <summary>
		/// The cheapest pairing of left sentences [leftStart, leftEnd) with right sentences [rightStart, rightEnd).
		/// </summary>
		private static IEnumerable<Bead> AlignStretch(IList<int> leftLengths, IList<int> rightLengths, int leftStart, int leftEnd,
			int rightStart, int rightEnd, double ratio)
		{
			int n = leftEnd - leftStart;
			int m = rightEnd - rightStart;
			double[,] cost = new double[n + 1, m + 1];
			int[,] choice = new int[n + 1, m + 1];
			for (int i = 0; i <= n; i++)
			{
				for (int j = 0; j <= m; j++)
				{
					if (i == 0 && j == 0)
					{
						continue;
					}
					cost[i, j] = double.MaxValue;
					choice[i, j] = -1;
					for (int k = 0; k < Kinds.Length; k++)
					{
						int di = Kinds[k].Left;
						int dj = Kinds[k].Right;
						if (i < di || j < dj || cost[i - di, j - dj] == double.MaxValue)
						{
							continue;
						}
						double probability = Probability(Sum(leftLengths, leftStart + i - di, di), Sum(rightLengths, rightStart + j - dj, dj), ratio);
						double step = cost[i - di, j - dj] - Math.Log(Kinds[k].Prior) - Math.Log(Math.Max(probability, 1e-12));
						if (step < cost[i, j])
						{
							cost[i, j] = step;
							choice[i, j] = k;
						}
					}
				}
			}

			List<Bead> beads = new List<Bead>();
			for (int i = n, j = m; i > 0 || j > 0;)
			{
				var kind = Kinds[choice[i, j]];
				double probability = Probability(Sum(leftLengths, leftStart + i - kind.Left, kind.Left), Sum(rightLengths, rightStart + j - kind.Right, kind.Right), ratio);
				int score = (int)Math.Round(100 * probability * kind.ScoreFactor);
				beads.Add(new Bead(Enumerable.Range(leftStart + i - kind.Left, kind.Left), Enumerable.Range(rightStart + j - kind.Right, kind.Right), score, false));
				i -= kind.Left;
				j -= kind.Right;
			}
			beads.Reverse();
			return beads;
		}

		private static int Sum(IList<int> lengths, int start, int count)
		{
			int sum = 0;
			for (int i = start; i < start + count; i++)
			{
				sum += Math.Max(1, lengths[i]);
			}
			return sum;
		}

		/// <summary>
		/// How likely a right text of the given length is the translation of a left text of the given length: the
		/// two-sided tail of the normal distribution at the length difference, scaled by its expected spread.
		/// </summary>
		private static double Probability(int left, int right, double ratio)
		{
			if (left == 0 && right == 0)
			{
				return 1.0;
			}
			double mean = (left + right / ratio) / 2;
			double delta = (right - left * ratio) / Math.Sqrt(Math.Max(mean, 1.0) * Variance);
			return 2 * (1 - NormalDistribution(Math.Abs(delta)));
		}

		/// <summary>
		/// The standard normal distribution function (Abramowitz and Stegun 26.2.17).
		/// </summary>
		private static double NormalDistribution(double x)
		{
			double t = 1 / (1 + 0.2316419 * x);
			double density = Math.Exp(-x * x / 2) / Math.Sqrt(2 * Math.PI);
			double tail = density * t * (0.319381530 + t * (-0.356563782 + t * (1.781477937 + t * (-1.821255978 + t * 1.330274429))));
			return 1 - tail;
		}
	}
}
