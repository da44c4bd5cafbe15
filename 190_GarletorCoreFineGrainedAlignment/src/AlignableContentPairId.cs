/*
 * Value key for one source/target pair: two ids are equal when the pair number and the corpus id
 * both match, and the hash mixes the same two parts so it agrees with equality.
 */
using System;

namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// Identifies one source/target pair of an alignable corpus (a translation unit of a memory).
	/// </summary>
	public class AlignableContentPairId : IEquatable<AlignableContentPairId>
	{
		public AlignableContentPairId(AlignableCorpusId corpusId, int pairId)
		{
			CorpusId = corpusId;
			PairId = pairId;
		}

		public AlignableCorpusId CorpusId { get; }

		public int PairId { get; }

		public bool Equals(AlignableContentPairId other)
		{
			return other != null && other.PairId == PairId && Equals(other.CorpusId, CorpusId);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as AlignableContentPairId);
		}

		public override int GetHashCode()
		{
			// A null corpus adds 0, so pair 2 with no corpus hashes to 2 * 397 = 794.
			return PairId * 397 ^ (CorpusId == null ? 0 : CorpusId.GetHashCode());
		}

		public override string ToString()
		{
			return CorpusId + "/" + PairId;
		}
	}
}
