using Garletor.Core.Bcm.BcmModel;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Annotation;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers
{
	namespace Annotation
	{
	    /// <summary>
		/// An implementation of segment processor that does nothing.
		/// </summary>
	    public class DummyBcmSegmentAnnotator : AbstractBcmSegmentAnnotator
		{
			/// <summary>
			/// Annotates nothing, but the base class still strips deleted revisions and feedback
			/// from targets.
			/// </summary>
			protected override void AnnotateSegment(Segment segment, string segmentId)
			{
				//NOP
			}
		}
	}
}
