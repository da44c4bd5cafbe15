/*
 * Holds a source span, a target span and their alignment confidence; every constructor ends in the
 * three-argument one, and the index and length getters read through the current spans.
 */
namespace Garletor.Core.FineGrainedAlignment.Core
{
	/// <summary>
	/// A run of source tokens aligned with a run of target tokens: they translate each other.
	/// </summary>
	public class LiftAlignedSpanPair
	{
		/// <summary>
		/// Without a confidence the pair counts as fully certain, 1.0.
		/// </summary>
		public LiftAlignedSpanPair(LiftSpan sourceSpan, LiftSpan targetSpan)
			: this(sourceSpan, targetSpan, 1.0)
		{
		}

		public LiftAlignedSpanPair(LiftSpan sourceSpan, LiftSpan targetSpan, double confidence)
		{
			SourceSpan = sourceSpan;
			TargetSpan = targetSpan;
			Confidence = confidence;
		}

		/// <summary>
		/// Builds both spans from raw offsets: (0, 3, 2, 4) aligns source tokens 0-2 with target
		/// tokens 2-5.
		/// </summary>
		public LiftAlignedSpanPair(short sourceStartIndex, short sourceLength, short targetStartIndex, short targetLength)
			: this(new LiftSpan(sourceStartIndex, sourceLength), new LiftSpan(targetStartIndex, targetLength))
		{
		}

		public LiftSpan SourceSpan { get; set; }

		public LiftSpan TargetSpan { get; set; }

		public double Confidence { get; set; }

		public short SourceStartIndex => SourceSpan.StartIndex;

		public short SourceLength => SourceSpan.Length;

		public short TargetStartIndex => TargetSpan.StartIndex;

		public short TargetLength => TargetSpan.Length;

		public override string ToString()
		{
			return SourceSpan + " = " + TargetSpan;
		}
	}
}
