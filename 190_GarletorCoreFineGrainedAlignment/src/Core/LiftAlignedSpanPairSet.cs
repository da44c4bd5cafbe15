using System.Collections.Generic;
using System.IO;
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

		/// <summary>
		/// The set as a unit's alignment data: the root's lengths, then each pair's spans and confidence (nothing for
		/// an empty set).
		/// </summary>
		public byte[] ToBytes()
		{
			if (_root == null)
				return null;
			using (MemoryStream stream = new MemoryStream())
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(_root.SourceLength);
				writer.Write(_root.TargetLength);
				writer.Write(_pairs.Count);
				foreach (LiftAlignedSpanPair pair in _pairs)
				{
					writer.Write(pair.SourceStartIndex);
					writer.Write(pair.SourceLength);
					writer.Write(pair.TargetStartIndex);
					writer.Write(pair.TargetLength);
					writer.Write(pair.Confidence);
				}
				writer.Flush();
				return stream.ToArray();
			}
		}

		/// <summary>The set <see cref="ToBytes"/> wrote (an empty one for none).</summary>
		public static LiftAlignedSpanPairSet FromBytes(byte[] data)
		{
			if (data == null || data.Length == 0)
				return new LiftAlignedSpanPairSet();
			using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
			{
				LiftAlignedSpanPairSet set = new LiftAlignedSpanPairSet(reader.ReadInt16(), reader.ReadInt16());
				for (int count = reader.ReadInt32(); count > 0; count--)
				{
					LiftSpan source = new LiftSpan(reader.ReadInt16(), reader.ReadInt16());
					LiftSpan target = new LiftSpan(reader.ReadInt16(), reader.ReadInt16());
					set.Add(new LiftAlignedSpanPair(source, target, reader.ReadDouble()));
				}
				return set;
			}
		}
	}
}
