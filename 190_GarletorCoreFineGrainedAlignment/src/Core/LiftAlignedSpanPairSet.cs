using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.FineGrainedAlignment.Core
{
	/// <summary>
	/// The alignment of a translation unit: its root pair (the whole source with the whole target)
	/// and the pairs of token runs within it that were found to translate each other. A set without a
	/// root holds no alignment.
	/// </summary>
	public class LiftAlignedSpanPairSet
	{
		private readonly List<LiftAlignedSpanPair> _pairs = new List<LiftAlignedSpanPair>();
		private LiftAlignedSpanPair _root;

		/// <summary>
		/// An empty set: no alignment.
		/// </summary>
		public LiftAlignedSpanPairSet()
		{
		}

		/// <summary>
		/// A set for a unit of these token counts, with its root pair and nothing aligned within it yet.
		/// </summary>
		public LiftAlignedSpanPairSet(short sourceLength, short targetLength)
		{
			_root = new LiftAlignedSpanPair(0, sourceLength, 0, targetLength);
		}

		public bool IsEmpty => _root == null;

		/// <summary>
		/// The pair of the whole source and the whole target; null for an empty set.
		/// </summary>
		public LiftAlignedSpanPair Root()
		{
			return _root;
		}

		/// <summary>
		/// The pairs within the root.
		/// </summary>
		public IList<LiftAlignedSpanPair> Pairs => _pairs;

		public void Add(LiftAlignedSpanPair pair)
		{
			_pairs.Add(pair);
		}

		/// <summary>
		/// The pairs (the root among them, where it fits) whose source span, or target span with
		/// <paramref name="targetSide"/>, lies within the given span.
		/// </summary>
		public List<LiftAlignedSpanPair> GetAlignedSpanPairsCoveredBySpan(LiftSpan span, bool targetSide)
		{
			IEnumerable<LiftAlignedSpanPair> all = _root == null ? _pairs : new[] { _root }.Concat(_pairs);
			return all.Where(p => span.Covers(targetSide ? p.TargetSpan : p.SourceSpan)).ToList();
		}
	}
}
