/*
 * Wraps a translation unit for the aligner, passing its two segments through and naming it by its
 * resource id.
 */
using Garletor.Core.FineGrainedAlignment;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.FGA
{
	/// <summary>
	/// A translation unit as a pair the aligner reads.
	/// </summary>
	internal class AlignableTu : IAlignableContentPair
	{
		private readonly TranslationUnit _tu;

		public AlignableTu(TranslationUnit tu)
		{
			_tu = tu;
			// A unit without a ResourceId gets pair id 0; the first part of the pair id is left
			// null.
			Id = new AlignableContentPairId(null, tu.ResourceId?.Id ?? 0);
		}

		public AlignableContentPairId Id { get; }

		public Segment SourceSegment => _tu.SourceSegment;

		public Segment TargetSegment => _tu.TargetSegment;
	}
}
