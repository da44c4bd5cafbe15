using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.FineGrainedAlignment.Core
{
	/// <summary>
	/// Collects spans into the set of token indices they cover, to ask which indices are covered and
	/// where the gaps are.
	/// </summary>
	public class LiftSpanMerger
	{
		private readonly SortedDictionary<int, double> _covered = new SortedDictionary<int, double>();

		/// <summary>
		/// Adds the span's tokens; an index covered more than once keeps its highest weight.
		/// </summary>
		public void AddSpan(LiftSpan span, double weight)
		{
			for (int i = span.StartIndex; i <= span.EndIndex; i++)
			{
				double w;
				if (!_covered.TryGetValue(i, out w) || w < weight)
					_covered[i] = weight;
			}
		}

		/// <summary>
		/// Whether every token of the span has been added.
		/// </summary>
		public bool Covers(LiftSpan span)
		{
			if (span.Length <= 0)
				return false;
			for (int i = span.StartIndex; i <= span.EndIndex; i++)
			{
				if (!_covered.ContainsKey(i))
					return false;
			}
			return true;
		}

		public void Clear()
		{
			_covered.Clear();
		}

		/// <summary>The highest index added; -1 when nothing was.</summary>
		public int GetHighestIndex()
		{
			return _covered.Count == 0 ? -1 : _covered.Keys.Last();
		}

		/// <summary>The lowest index added; -1 when nothing was.</summary>
		public int GetLowestIndex()
		{
			return _covered.Count == 0 ? -1 : _covered.Keys.First();
		}

		/// <summary>
		/// The runs of indices between <paramref name="startIndex"/> and startIndex + length - 1 that were not added.
		/// </summary>
		public List<LiftSpan> GetInverseSpans(short startIndex, short length)
		{
			List<LiftSpan> gaps = new List<LiftSpan>();
			int gapStart = -1;
			for (int i = startIndex; i < startIndex + length; i++)
			{
				bool covered = _covered.ContainsKey(i);
				if (!covered && gapStart < 0)
					gapStart = i;
				else if (covered && gapStart >= 0)
				{
					gaps.Add(new LiftSpan((short)gapStart, (short)(i - gapStart)));
					gapStart = -1;
				}
			}
			if (gapStart >= 0)
				gaps.Add(new LiftSpan((short)gapStart, (short)(startIndex + length - gapStart)));
			return gaps;
		}
	}
}
