using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Writer
{
	/// <summary>
	/// A source segment with its target segment, written as one segment of the unit.
	/// </summary>
	internal class SegmentContentPair : ContentPair
	{
		public SegmentContentPair(ISegment sourceSegment, ISegment targetSegment)
		{
			SourceSegment = sourceSegment;
			TargetSegment = targetSegment;
		}

		public ISegment SourceSegment { get; }

		/// <summary>
		/// Null when the target has no segment with the source segment's id.
		/// </summary>
		public ISegment TargetSegment { get; }
	}
}
