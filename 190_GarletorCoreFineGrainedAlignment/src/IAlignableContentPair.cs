using Garletor.LanguagePlatform.Core;

namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// A source/target pair an aligner reads, with tokenized segments.
	/// </summary>
	public interface IAlignableContentPair
	{
		AlignableContentPairId Id { get; }

		Segment SourceSegment { get; }

		Segment TargetSegment { get; }
	}
}
